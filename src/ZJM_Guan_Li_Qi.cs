/*
 * Runs the main menu as a state machine held in the static enum_主界面进程. Other scripts assign a
 * state, and LateUpdate applies it through Jc_进程切换: most states hide every panel with Dj_冻结全部,
 * show their own, and are then reset to 切换完毕 so they run only once. The purchase states 确定购买, 购买中
 * and 关闭购买提示 are kept from frame to frame instead, while the purchase waits on coins, the
 * activation flag or the OnBillingResult callback. Escape navigation is handled only after a
 * one-shot state has been reset.
 */
using UnityEngine;

public class ZJM_Guan_Li_Qi : MonoBehaviour {
	
	/// <summary>
	/// Billing point IDs, picked by tank type in the 确定购买 state.
	/// </summary>
	private string string_象式计费点="001";
	private string string_鼠式计费点="002";
	private string string_虎式计费点="003";
	private string string_KV2计费点="004";

	public static ZJM_Guan_Li_Qi this_主界面管理器;
	/// <summary>
	/// Static, so other scripts can request a menu state without holding a reference to this
	/// manager.
	/// </summary>
	public static ENUM_主界面进程 enum_主界面进程;
		
	public GameObject game_主选单;
	
	public GameObject game_设置面板;
	public GameObject game_帮助面板;
	public GameObject game_关于面板;
	public GameObject game_退出游戏确认面板;
	public GameObject game_购买提示面板;
	public GameObject game_低画质提示面板;
	public TextMesh text_购买提示面板_文字;
	public TextMesh text_金币数;
	public ZJM_An_Niu zjman_购买提示面板_确定按钮;
	public ZJM_An_Niu zjman_购买提示面板_取消按钮;
	
	public GameObject game_战车选择界面;
	public GameObject game_战场选择界面;
	public GameObject game_排行榜界面;			
	public GameObject game_网页开启确认面板;
	public GameObject game_退出游戏弹网页确认面板;
	
	public GameObject game_主界面地形;
		
	public AudioSource audio_按钮声音;
		
	public Xuan_Che_Ka xck_被选车卡;
		
	private string string_反馈文字=string.Empty;
	/// <summary>
	/// Captured in Start (non-MM builds only) and put back when the purchase prompt closes.
	/// </summary>
	private string string_购买提示面板_初始文字;
	
	private int int_购买跳转值;
	
	private string string_计费点;
	private int int_反馈值;
	
	void Awake ()	
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	
		this_主界面管理器= this;
		
		enum_主界面进程= ENUM_主界面进程.主选单;
		
		// Save data is read here in Awake, before Start checks Quan_Ju.bool_初次进入.
		Quan_Ju.Gat_读取存档();
	}

	void Start () 
	{
		if( Quan_Ju.bool_MM版 )
		{}
		else
		{
			string_购买提示面板_初始文字=text_购买提示面板_文字.text;
		}
		
		// On first entry, a screen height of 320 px or less (for example 480x320) switches on
		// simple quality and replaces the 主选单 state set in Awake with the low-quality prompt; the
		// flag is then cleared, so this happens only once.
		if(Quan_Ju.bool_初次进入)
		{
			if( Screen.height<=320 )
			{
				Quan_Ju.bool_简单画质=true;
				enum_主界面进程= ENUM_主界面进程.低画质提示;
			}
			
			Quan_Ju.bool_初次进入=false;
		}
	}
	
	/// <summary>
	/// LateUpdate runs after every Update, so a state assigned during this frame's Updates is
	/// applied in this same frame.
	/// </summary>
	void LateUpdate ()	
	{
		Jc_进程切换();
	}
	
	/// <summary>
	/// Every state case that shows a panel calls this first, so only that case's panels remain
	/// visible; game_主界面地形 is not touched here.
	/// </summary>
	private void Dj_冻结全部()
	{
		game_主选单.SetActiveRecursively(false);
		game_设置面板.SetActiveRecursively(false);
		game_帮助面板.SetActiveRecursively(false);
		game_关于面板.SetActiveRecursively(false);
		game_退出游戏确认面板.SetActiveRecursively(false);
		game_购买提示面板.SetActiveRecursively(false);
		
		game_排行榜界面.SetActiveRecursively(false);
		game_战车选择界面.SetActiveRecursively(false);
		game_战场选择界面.SetActiveRecursively(false);
		game_网页开启确认面板.SetActiveRecursively(false);
		game_退出游戏弹网页确认面板.SetActiveRecursively(false);
		
		game_低画质提示面板.SetActiveRecursively(false);
	}
	
	
	private void Jc_进程切换()
	{
		switch(enum_主界面进程)
		{
			case ENUM_主界面进程.标题画面:
				break;
				
			case ENUM_主界面进程.低画质提示:
				Dj_冻结全部();
				game_主选单.SetActiveRecursively(true);
				
				game_低画质提示面板.SetActiveRecursively(true);
				break;
				
			case ENUM_主界面进程.主选单:
				Dj_冻结全部();
				game_主选单.SetActiveRecursively(true);
				break;

			case ENUM_主界面进程.设置:
				Dj_冻结全部();
				game_主选单.SetActiveRecursively(true);
				
				game_设置面板.SetActiveRecursively(true);
				
				Quan_Ju.bool_初次进入=false;
				break;

			case ENUM_主界面进程.帮助:
				Dj_冻结全部();
				game_主选单.SetActiveRecursively(true);
				
				game_帮助面板.SetActiveRecursively(true);
				break;

			case ENUM_主界面进程.关于:
				Dj_冻结全部();
				game_主选单.SetActiveRecursively(true);
				
				game_关于面板.SetActiveRecursively(true);
				break;
				
			case ENUM_主界面进程.网页开启确认面板:
				Dj_冻结全部();
				game_主选单.SetActiveRecursively(true);
				
				game_网页开启确认面板.SetActiveRecursively(true);
				break;
			
			case ENUM_主界面进程.更多游戏:
				Application.OpenURL("http://g.10086.cn/");
				
				Dj_冻结全部();
				game_主选单.SetActiveRecursively(true);
				break;
				
			case ENUM_主界面进程.退出游戏弹网页确认面板:
				Dj_冻结全部();
				
				game_退出游戏弹网页确认面板.SetActiveRecursively(true);
				break;
				
			// runInBackground is set before the page is opened and the app quits.
			case ENUM_主界面进程.弹网页后退出游戏:
				Application.runInBackground=true;
				Application.OpenURL("http://g.10086.cn/");Application.Quit();
				break;

			case ENUM_主界面进程.退出游戏:
				CmBillingAndroid.Instance.ExitWithUI();
				break;
				
			case ENUM_主界面进程.战车选择:
				// The terrain is shown only outside simple quality; because Dj_冻结全部 leaves it
				// alone, it keeps this setting in the other states.
				if(Quan_Ju.bool_简单画质)
				{
					game_主界面地形.SetActiveRecursively(false);
				}
				else
				{
					game_主界面地形.SetActiveRecursively(true);
				}
				
				Dj_冻结全部();
				game_战车选择界面.SetActiveRecursively(true);
				
				// Sent after activation so that the tank-select screen refreshes its state each
				// time it opens.
				game_战车选择界面.SendMessage("Pd_判断显示状态");
				
				break;
				
			case ENUM_主界面进程.战场选择:
				Dj_冻结全部();
				game_战场选择界面.SetActiveRecursively(true);
				
				game_战场选择界面.SendMessage("Cs_初始化");
				break;
			
			case ENUM_主界面进程.购买提示:
				// When coins cover the price, the tank is unlocked at once (for example 5000 coins
				// and price 3000 leave 2000); otherwise the flow moves to 确定购买 through billing.
				// When no card is selected, nothing happens and the state resets.
				if(xck_被选车卡!=null)
				{
					if(Quan_Ju.int_金币数>= xck_被选车卡.int_价格 )
					{
						Quan_Ju.int_金币数-= xck_被选车卡.int_价格;
						xck_被选车卡.bool_可用=true;
						xck_被选车卡.Cs_初始化();
						Xuan_Che_Jie_Mian.this_选车界面.Gm_购买();
					}
					else
					{
						enum_主界面进程= ENUM_主界面进程.确定购买;
					}
					
				}
				
				break;
				
			case ENUM_主界面进程.确定购买:
				if( Quan_Ju.bool_MM版 )
				{}
				else
				{
					switch(xck_被选车卡.enum_所选坦克)
					{
						case ENUM_所选坦克.虎式:
							string_计费点=string_虎式计费点;
							break;
						case ENUM_所选坦克.鼠:
							string_计费点=string_鼠式计费点;	
							break;
						case ENUM_所选坦克.象式:
							string_计费点=string_象式计费点;	
							break;
						case ENUM_所选坦克.KV_2:
							string_计费点=string_KV2计费点;	
							break;
					}
					
					
					// An ID that is already activated unlocks the tank without billing; otherwise
					// this GameObject is renamed to the name passed to DoBilling together with the
					// callback method OnBillingResult.
					if(CmBillingAndroid.Instance.GetActivateFlag(string_计费点))
					{
						xck_被选车卡.bool_可用=true;
					}
					else
					{
						name="jieshou1";CmBillingAndroid.Instance.DoBilling(true,false,string_计费点,name,"OnBillingResult");
					}
				}
				
				// Entered whichever branch ran, and excluded from the reset below, so 购买中 polls
				// each frame.
				enum_主界面进程= ENUM_主界面进程.购买中;
				break;
				
			case ENUM_主界面进程.购买中:
				if( Quan_Ju.bool_MM版 )
				{}
				else
				{
					// Waits until bool_可用 is set by the activation flag or by OnBillingResult,
					// then refreshes the card, re-enables UI input, saves and finishes.
					if(xck_被选车卡.bool_可用)
					{
						xck_被选车卡.Cs_初始化();
						Xuan_Che_Jie_Mian.this_选车界面.Gm_购买();
						Quan_Ju.bool_屏蔽界面操控=false;
						Quan_Ju.Set_存储记录();
						enum_主界面进程= ENUM_主界面进程.切换完毕;
					}
				}
				
				break;
				
			case ENUM_主界面进程.关闭购买提示:
				// Restores normal time and the prompt's original text before hiding the panel.
				Time.timeScale=1;
				text_购买提示面板_文字.text=string_购买提示面板_初始文字;
				
				if( Quan_Ju.bool_MM版 )
				{
					zjman_购买提示面板_确定按钮.enum_切换进程= ENUM_主界面进程.确定购买;
				}
				else
				{
					enum_主界面进程= ENUM_主界面进程.切换完毕;
				}
				
				game_购买提示面板.SetActiveRecursively(false);
				break;
				
			case ENUM_主界面进程.进入关卡:
				Quan_Ju.Set_存储记录();
				// Progress is saved before the selected level is loaded by index.
				Application.LoadLevel(Quan_Ju.int_所选关卡ID);
				break;
				
			case ENUM_主界面进程.确定退出游戏:
				Application.Quit();
				break;
				
			case ENUM_主界面进程.排行榜:
				Dj_冻结全部();
				game_主选单.SetActiveRecursively(true);
				
				game_排行榜界面.SetActiveRecursively(true);
				break;
		}
		
		
		
		
		
		
		
		// Every state except the three purchase states is one-shot: it resets here, and escape is
		// checked only in that case. The first match wins, so escape on field select goes back to
		// tank select, closes an open purchase prompt, returns other panels to the main menu,
		// quits from the exit-web panel, and otherwise exits through the billing UI when the
		// logo's sound option is hidden.
		if(enum_主界面进程!= ENUM_主界面进程.购买中 && enum_主界面进程!= ENUM_主界面进程.确定购买 && enum_主界面进程!= ENUM_主界面进程.关闭购买提示)
		{
			enum_主界面进程= ENUM_主界面进程.切换完毕;
			
			if(Input.GetKeyDown("escape"))
			{
				if(game_战场选择界面.active)
				{
					enum_主界面进程= ENUM_主界面进程.战车选择;
				}
				else if(game_购买提示面板.active)
				{
					enum_主界面进程= ENUM_主界面进程.关闭购买提示;
				}
				else if(game_战车选择界面.active 
					|| game_关于面板.active || game_设置面板.active || game_帮助面板.active || game_退出游戏确认面板.active
					|| game_低画质提示面板.active
				)
				{
					enum_主界面进程= ENUM_主界面进程.主选单;
				}
				else if(game_退出游戏弹网页确认面板.active)
				{
					enum_主界面进程= ENUM_主界面进程.确定退出游戏;
				}
				else if(game_主选单.active && !Logo_GLQ.this_logo管理器.game_声音开启选项.active)
				{
					enum_主界面进程= ENUM_主界面进程.退出游戏;
				}
				
				
			}
		}
		
		
		
	}
	
	void OnApplicationQuit()
	{
		// Saves progress when the app quits.
		Quan_Ju.Set_存储记录();
	}
	
	private void Cs_测试(string s)
	{
	}
	
	private void Zl_帧率测算()
	{
	}

	void OnBillingResult(string result)
	{
		// The result string must contain at least one '|'; otherwise results[1] is out of range
		// and throws. A second field of "1" unlocks the card so that 购买中 completes on the next
		// frame; any other value re-enables UI input and drops the purchase.
		var results=result.Split('|');
		
		switch(results[1])
		{
			case "1":
				xck_被选车卡.bool_可用=true;
				break;
			
			default:
				Quan_Ju.bool_屏蔽界面操控=false;
				enum_主界面进程= ENUM_主界面进程.切换完毕;
				break;
		}
	}
	
	
	// 私有变量. 
	AndroidJavaClass ajc;
}
