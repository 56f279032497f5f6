/*
 * Runs one battle level as a state machine driven by the static enum_战场进程, which panel buttons and
 * other scripts set and Update consumes each frame. Awake sets the enemy count, Start builds the
 * scene and may force activation, and Update then shows or hides the camera's panels, pauses time,
 * records scores and loads levels. Dj_冻结全部 hides every panel, so each state that shows one calls
 * it first. Revival polls a Java-side flag, and activation waits for OnBillingResult to set
 * Quan_Ju.bool_付费激活.
 */
using UnityEngine;

public class Zhan_Chang_Guan_Li : MonoBehaviour {
	public static Zhan_Chang_Guan_Li this_战场管理器=null;
	
	
	public static   ENUM_战场进程 enum_战场进程;
	
	
	public int int_敌人残量=1;
	public int int_敌人总数;
	
	public bool bool_坦克控制许可=true;
	bool bool_暂停许可;
	
	public int int_关卡积分;
	
	public Transform trans_复杂场地;
	public Transform trans_简单场地;
	
	
	public Transform[] trans_敌方坦克_sz;//这个不能改成其他的，由诡雷引用
	
	public Transform[] trans_敌方复活锚点_sz;
	
	public AudioSource audio_界面音效;//统一在场景中挂载一个，初始为关闭状态，以后由诡雷激活
	She_Xian_Ji sxj_主摄像机;
	
	int flag;
	int int_购买跳转值;
	string string_反馈文字;
	int int_反馈值;
	
	void  Awake(){
		this_战场管理器=this;
		
		// Level 1 gets 10 enemies; any other level gets 20 plus 10 per level index, so level 3
		// gets 50.
		if(Application.loadedLevel==1)
		{
			int_敌人残量=10;
		}
		else int_敌人残量=20+10*Application.loadedLevel;
		
		int_敌人总数=int_敌人残量;
		
	}
	string string_计费点="000";
	AndroidJavaClass ajc;
	void  Start (){
		sxj_主摄像机=She_Xian_Ji.this_主摄像机;
		
		enum_战场进程=ENUM_战场进程.进入游戏中;
		
		Transform trans_临时;
		if(Quan_Ju.bool_简单画质)
		{
			trans_临时=Instantiate(trans_简单场地)as Transform;
		}
		else trans_临时=Instantiate(trans_复杂场地)as Transform;	
		
		trans_临时.parent=transform;
		// Multiplying by zero puts the spawned ground at the manager's own origin.
		trans_临时.localPosition*=0;
		
		if(Quan_Ju.bool_MM版)
		{
			ajc=new AndroidJavaClass("com.torsarix.tanke_mm.Demo");
			
			sxj_主摄像机.zcjman_失败面板确认按钮.enum_战场进程=ENUM_战场进程.复活面板;
			sxj_主摄像机.text_失败面板_确认按钮文字.text="复活";
			// After 60 seconds Jh_激活游戏 shows the activation panel and freezes time, unless the
			// game was paid for meanwhile.
			if(!Quan_Ju.bool_付费激活 && Application.loadedLevel>1)Invoke("Jh_激活游戏",60f);
		}
		else
		{
		if(!Quan_Ju.bool_付费激活 && Application.loadedLevel>1)
		{
			if(!CmBillingAndroid.Instance.GetActivateFlag(string_计费点))
				{
					bool_暂停许可=false;
					Dj_冻结全部();
					sxj_主摄像机.game_暂停按钮.active=false;
					Time.timeScale=0;
					name="jieshou";
					// The object is renamed first, and that name plus the method name
					// OnBillingResult are passed as the callback target. Time stays frozen in 激活中
					// until the result arrives.
					CmBillingAndroid.Instance.DoBilling(true, false, string_计费点, name, "OnBillingResult");
					enum_战场进程=ENUM_战场进程.激活中;
				}
			
		}
		}
		// The original revive text is stored so it can be restored after failure messages
		// overwrite it.
		string_复活面板默认文字=sxj_主摄像机.text_复活面板文字.text;
		
	}
	string string_复活面板默认文字;
	
	void  Update (){
		// A count of zero or below forces the win state on every frame it holds.
		if(int_敌人残量<=0)
		{
			enum_战场进程=ENUM_战场进程.胜利面板;
			sxj_主摄像机.text_复活面板文字.text=string_复活面板默认文字;
		}
		
		switch(enum_战场进程)
		{
			case ENUM_战场进程.进入游戏中:
				bool_暂停许可=true;
			
				Dj_冻结全部();
				Quan_Ju.bool_屏蔽界面操控=false;
				
				sxj_主摄像机.game_暂停按钮.active=true;
				Time.timeScale=1;
				enum_战场进程=ENUM_战场进程.切换完毕;
			break;
			case ENUM_战场进程.打开暂停面板:

			Dj_冻结全部();
			sxj_主摄像机.game_返回主界面提示面板.SetActiveRecursively(true);

			Time.timeScale=0;
			break;
			case ENUM_战场进程.失败面板:
			bool_暂停许可=false;
			Dj_冻结全部();
			sxj_主摄像机.game_失败面板.SetActiveRecursively(true);
			sxj_主摄像机.game_暂停按钮.active=false;
			// Worked ranking insert, with index 0 never touched: for slots [_,500,300,100] and
			// score 400, i=3 shifts 300 down and puts 400 at slot 2, i=2 rewrites 400 there, and
			// i=1 stops at 500, giving [_,500,400,300].
			int_关卡积分*=121;
			Quan_Ju.string_当前关卡名=Quan_Ju.string_实际关卡名_sz[Application.loadedLevel];
			
			sxj_主摄像机.text_战败积分.text="积分:"+int_关卡积分;
			
			for(int i=Quan_Ju.int_排名数量-1;i>0;i--)
			{
				if(Quan_Ju.int_排名积分_sz[i]>int_关卡积分)
				{break;}else
				{
					if(i>1 && Quan_Ju.int_排名积分_sz[i-1]<=int_关卡积分)
					{
						Quan_Ju.int_排名积分_sz[i]=Quan_Ju.int_排名积分_sz[i-1];
						Quan_Ju.string_排行名_sz[i]=Quan_Ju.string_排行名_sz[i-1];
						Quan_Ju.string_排行名_sz[i-1]=Quan_Ju.string_当前关卡名;
						Quan_Ju.int_排名积分_sz[i-1]=int_关卡积分;
						
					}
					else 
					{
						Quan_Ju.int_排名积分_sz[i]=int_关卡积分;
						Quan_Ju.string_排行名_sz[i]=Quan_Ju.string_当前关卡名;
					}
				}
			
			}
			Quan_Ju.Set_存储记录();	
			
			break;
			case ENUM_战场进程.胜利面板:
			bool_暂停许可=false;
			Dj_冻结全部();
			sxj_主摄像机.game_暂停按钮.active=false;
			
			// This lifts a count of 0 to 1 so the check at the top of Update stops re-entering the
			// win state.
			int_敌人残量+=1;
			
			bool_坦克控制许可=false;
			
			Quan_Ju.string_当前关卡名=Quan_Ju.string_实际关卡名_sz[Application.loadedLevel];
			// Time.time counts seconds since the game started. Example: score 10, time 100, health
			// bar scale 0.5 gives 1210 + 69000 + 500 = 70710.
			int_关卡积分=(int)(int_关卡积分*121+(7000-Time.time)*10f+(1-She_Xian_Ji.this_主摄像机.trans_扣血指示条.localScale.x)*1000f);
			
			sxj_主摄像机.text_积分.text="积分:"+int_关卡积分;
			for(int i=Quan_Ju.int_排名数量-1;i>0;i--)
			{
				if(Quan_Ju.int_排名积分_sz[i]>int_关卡积分)
				{break;}else
				{
					if(i>1 && Quan_Ju.int_排名积分_sz[i-1]<=int_关卡积分)
					{
						Quan_Ju.int_排名积分_sz[i]=Quan_Ju.int_排名积分_sz[i-1];
						Quan_Ju.string_排行名_sz[i]=Quan_Ju.string_排行名_sz[i-1];
						Quan_Ju.string_排行名_sz[i-1]=Quan_Ju.string_当前关卡名;
						Quan_Ju.int_排名积分_sz[i-1]=int_关卡积分;
						
					}
					else 
					{
						Quan_Ju.int_排名积分_sz[i]=int_关卡积分;
						Quan_Ju.string_排行名_sz[i]=Quan_Ju.string_当前关卡名;
					}
				}
			
			}
			sxj_主摄像机.game_胜利面板.SetActiveRecursively(true);
			foreach(Transform T in trans_敌方坦克_sz)
			{
				T.gameObject.SetActiveRecursively(false);
			}
			if(Application.loadedLevel<Quan_Ju.int_关卡数)Quan_Ju.bool_关卡开启数组[Application.loadedLevel]=true;
			Quan_Ju.Set_存储记录();
			break;
			case ENUM_战场进程.确定胜利:
			if(Application.loadedLevel<Quan_Ju.int_关卡数)
			{
				
				Quan_Ju.bool_关卡开启数组[Application.loadedLevel]=true;
				Quan_Ju.Set_存储记录();
				
				Application.LoadLevel(Application.loadedLevel+1);
			}
			
			else Application.LoadLevel("主界面");
			
			break;
			case ENUM_战场进程.再挑战:

				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevel);
			break;
			case ENUM_战场进程.返回主菜单:
			Time.timeScale=1;
			Application.LoadLevel("主界面");
			break;
			
			case  ENUM_战场进程.复活面板:
			Dj_冻结全部();
			sxj_主摄像机.game_复活面板.SetActiveRecursively(true);
			
			break;
			case ENUM_战场进程.确定复活:
			
			enum_战场进程=ENUM_战场进程.复活中;
			break;
			case ENUM_战场进程.复活中:
			bool_暂停许可=false;
			// Java-side flag protocol: 0 means idle, so a purchase request is sent and the flag
			// set to -1; -1 means waiting; 1 means success and revives; 3 means failure and shows
			// the returned message.
			flag=ajc.CallStatic<int>("getFlagSMS");
			
			if(flag==0)
			{
				flag=-1;
				ajc.CallStatic("setFlagSMS",flag);
				ajc.CallStatic("iapFunction",0,1);
				sxj_主摄像机.zcjman_复活面板确认按钮.gameObject.SetActiveRecursively(false);
				sxj_主摄像机.text_复活面板文字.text="正在发送请求,\n请稍等。";
				Quan_Ju.bool_屏蔽界面操控=true;
			}
			
			if(flag==-1)
			{
				
			}
			else if(flag==1)
			{
				flag=0;
				ajc.CallStatic("setFlagSMS",flag);
				ajc.CallStatic("setString",string.Empty);
				WF_Tan_Ke.this_我方坦克.Fh_复活();
				enum_战场进程=ENUM_战场进程.进入游戏中;
				Quan_Ju.bool_屏蔽界面操控=false;
				
				sxj_主摄像机.game_暂停按钮.active=true;
				sxj_主摄像机.text_复活面板文字.text=string_复活面板默认文字;
			}
			else if(flag==3)
			{
				string string_临时=ajc.CallStatic<string>("getString");
				sxj_主摄像机.text_复活面板文字.text=string.Empty;
			
				// The message is wrapped every 10 characters, so 25 characters become lines of 10,
				// 10 and 5.
				for(int i=0;i<string_临时.Length;i+=10)
				{
					if(string_临时.Length-i>10)
					sxj_主摄像机.text_复活面板文字.text+=string_临时.Substring(i,10)+"\n";
					else sxj_主摄像机.text_复活面板文字.text+=string_临时.Substring(i,string_临时.Length-i)+"\n";
				}
				sxj_主摄像机.text_复活面板文字.text+="是否再次尝试？";
				Quan_Ju.bool_屏蔽界面操控=false;
				sxj_主摄像机.zcjman_复活面板确认按钮.gameObject.SetActiveRecursively(true);
				
				flag=0;
				ajc.CallStatic("setFlagSMS",flag);
				ajc.CallStatic("setString",string.Empty);
				enum_战场进程=ENUM_战场进程.切换完毕;
				
			}
			break;
			
			
			
			
			case ENUM_战场进程.复活:
				WF_Tan_Ke.this_我方坦克.Fh_复活();
				enum_战场进程=ENUM_战场进程.进入游戏中;
			break;
			
			
			// Polled every frame because this state survives the reset below; it resumes play only
			// once OnBillingResult has set the paid flag.
			case ENUM_战场进程.激活中:
			bool_暂停许可=false;
			if(Quan_Ju.bool_MM版)
			{
				
			}
			else
			{
				if(Quan_Ju.bool_付费激活)
				{
					Quan_Ju.Set_存储记录();
					enum_战场进程=ENUM_战场进程.进入游戏中;
					break;
				}
			}
			
			break;
			
			
			case ENUM_战场进程.切出式暂停:
			Dj_冻结全部();
			sxj_主摄像机.game_切出式暂停面板.SetActiveRecursively(true);
			
			Time.timeScale=0;
			break;
			case ENUM_战场进程.确认激活:
				sxj_主摄像机.text_激活面板确认文字.text="请稍等……";
				sxj_主摄像机.zcjman_激活面板确认按钮.gameObject.SetActiveRecursively(false);
				Quan_Ju.bool_屏蔽界面操控=true;
				int_购买跳转值=0;
				enum_战场进程=ENUM_战场进程.激活中;
			break;
		}
		// Any other state is one-shot: it runs once, then becomes 切换完毕. Escape is read only then,
		// closing pause panels, leaving from defeat or activation, or advancing from victory.
		if(enum_战场进程!=ENUM_战场进程.复活中 && enum_战场进程!=ENUM_战场进程.进入游戏中 && enum_战场进程!=ENUM_战场进程.激活中 && enum_战场进程!=ENUM_战场进程.确认激活)
		{
			enum_战场进程=ENUM_战场进程.切换完毕;
			if(Input.GetKeyDown("escape"))
			{					
				if(bool_暂停许可 || sxj_主摄像机.game_胜利面板.active || sxj_主摄像机.game_失败面板.active ||  sxj_主摄像机.zcjman_激活面板确认按钮.gameObject.active)
				{
					if(sxj_主摄像机.game_切出式暂停面板.active || sxj_主摄像机.game_返回主界面提示面板.active)
					{
						enum_战场进程=ENUM_战场进程.进入游戏中;
					}
					else if(sxj_主摄像机.game_失败面板.active)
					{
						enum_战场进程=ENUM_战场进程.返回主菜单;
					}
					else if(sxj_主摄像机.game_胜利面板.active)
					{
						enum_战场进程=ENUM_战场进程.确定胜利;
					}
					else if(sxj_主摄像机.zcjman_激活面板确认按钮.gameObject.active)
					{
						enum_战场进程=ENUM_战场进程.返回主菜单;
					}
					else
					enum_战场进程=ENUM_战场进程.打开暂停面板;
				}
	
			}
		}
	
	
	}
	/// <summary>
	/// Leaving the app mid-play opens the pause panel, but not while a result, revive or activation
	/// screen blocks pausing.
	/// </summary>
	void OnApplicationPause(){
		if(bool_暂停许可){
			enum_战场进程=ENUM_战场进程.切出式暂停;
		}
	}
		
	void  Dj_冻结全部(){
		sxj_主摄像机.game_返回主界面提示面板.SetActiveRecursively(false);
		sxj_主摄像机.game_失败面板.SetActiveRecursively(false);
		sxj_主摄像机.game_胜利面板.SetActiveRecursively(false);
		sxj_主摄像机.game_复活面板.SetActiveRecursively(false);
		sxj_主摄像机.game_激活面板.SetActiveRecursively(false);
		sxj_主摄像机.game_切出式暂停面板.SetActiveRecursively(false);
	}
	
	void  Jh_激活游戏(){
		if(!Quan_Ju.bool_付费激活)
		{
			bool_暂停许可=false;
			Dj_冻结全部();
			sxj_主摄像机.game_激活面板.SetActiveRecursively(true);
			sxj_主摄像机.game_暂停按钮.active=false;
			Time.timeScale=0;
		}
	}
	
	void OnBillingResult(string result){//返回结果，计费订单
		//处理 result 为 String "合同计费点"|"计费点"|"是否计费成功"|"计费类型"|"流水号"|"提示"
		string[] array = result.Split('|');
		
		// Only a second field equal to "1" activates; any other value restores time and returns to
		// the main menu.
		switch(array[1]) {
		case "1":  //通过
			Quan_Ju.bool_付费激活=true;
			break;
		default:  //激活失败
			Time.timeScale=1;
			Application.LoadLevel("主界面");
			break;
		}
	}
	
}
