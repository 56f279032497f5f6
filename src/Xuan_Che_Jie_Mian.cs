/*
 * Vehicle-select screen, where a row of cards slides sideways so that the target card ends under a
 * marker point. Fy_翻页 moves the clamped target index and computes where the row must go. Update
 * eases the row there and, when it stops, commits the choice: it highlights the card, shows its
 * model, picks the buy or enter button, publishes the tank type, and lights the star rows. Gm_购买
 * copies the unlock flags to the globals and saves. Start must run first, because it creates the
 * marker.
 */
using UnityEngine;

public class Xuan_Che_Jie_Mian : MonoBehaviour {
	/// <summary>
	/// Static handle, set in Awake.
	/// </summary>
	public static Xuan_Che_Jie_Mian this_选车界面;
	public Xuan_Che_Ka[] xck_选车卡_sz;
	public Transform trans_选车卡父级;
	public int int_当前选车卡ID;//此ID为数组内ID
	public int int_目标选车卡ID;
	/// <summary>
	/// The parent's local x at which the target card sits at the marker.
	/// </summary>
	private float float_目标位值x;
	public bool bool_选车完成;
	private Transform trans_标位点;
	public Texture texture_灰色选车卡,texture_高亮选车卡;
	public GameObject game_进入战场按钮,game_购买战车按钮;
	public Transform[] trans_杀伤星_sz,trans_装甲星_sz,trans_速度星_sz,trans_操控星_sz,trans_载弹星_sz;
	public TextMesh text_金币数;

	private void Awake () {
		this_选车界面 = this;
	}
	
	// Use this for initialization
	void Start () {
	
		// A card already usable stays usable; otherwise the saved unlock flag decides.
		for(int a=0; a<xck_选车卡_sz.Length; a++){
			if(!xck_选车卡_sz[a].bool_可用){
			xck_选车卡_sz[a].bool_可用 = Quan_Ju.bool_选车卡开启_sz[a];
		}
	}//初始化可选择战车
		foreach(Xuan_Che_Ka xck in xck_选车卡_sz){
			xck.Cs_初始化();
		}
	
		text_金币数.text = "" + Quan_Ju.int_金币数;
		
		for(int a=0; a<xck_选车卡_sz.Length; a++){
			xck_选车卡_sz[a].int_选车卡ID = a;
		}
		// The marker shares the row's parent, so its local x is in the same space as the row's
		// localPosition.
		trans_标位点 = new GameObject("标位点").transform;
		trans_标位点.parent = trans_选车卡父级.parent;
		
		trans_标位点.position = xck_选车卡_sz[int_目标选车卡ID].transform.position;
		
		ZJM_Guan_Li_Qi.this_主界面管理器.xck_被选车卡 = xck_选车卡_sz[int_目标选车卡ID];
		// Paging by 0 runs the slide logic without moving the target, which commits the starting
		// card.
		Fy_翻页(0);
}
	
	// Update is called once per frame
	void Update () {
	Qh_切换战车();
	}
	public void Fy_翻页(int int_翻页值){
		if(int_翻页值!=0){
		ZJM_Guan_Li_Qi.enum_主界面进程 = ENUM_主界面进程.关闭购买提示;}
		// The card being left is greyed first. If clamping keeps the same target, the commit
		// re-highlights it.
		xck_选车卡_sz[int_当前选车卡ID].renderer.material.mainTexture = texture_灰色选车卡;
			int_目标选车卡ID+=int_翻页值;
			// Clamps rather than wraps: paging past either end stays on the end card.
			if(int_目标选车卡ID>=xck_选车卡_sz.Length){
		int_目标选车卡ID = (xck_选车卡_sz.Length-1);
	}else if(int_目标选车卡ID<0){
		int_目标选车卡ID = 0;}
	trans_标位点.position = xck_选车卡_sz[int_目标选车卡ID].transform.position;
	// Example: with the row at 0 and the target card at marker-local x 3, the row slides to −3.
	float_目标位值x = trans_选车卡父级.localPosition.x-trans_标位点.localPosition.x;
		bool_选车完成=false;
	}
	
	/// <summary>
	/// Refreshes the buttons and the card labels for the current target without waiting for a
	/// slide.
	/// </summary>
	public void Pd_判断显示状态(){
		if(!xck_选车卡_sz[int_目标选车卡ID].bool_可用){
			game_进入战场按钮.active=false;
			game_购买战车按钮.active=true;
		}else{
			game_进入战场按钮.active=true;
			game_购买战车按钮.active=false;
		}
		foreach(Xuan_Che_Ka xck in xck_选车卡_sz){
			xck.Cs_初始化();
		}
	}
	
	void Qh_切换战车(){
		if(!bool_选车完成){
					// The row slides at 2 units per second.
					float float_值x = Mathf.MoveTowards(trans_选车卡父级.localPosition.x,
					                                     float_目标位值x,Time.deltaTime*2f);
		// Once a step no longer changes x, the row has arrived. The commit then runs once, until
		// the next page clears bool_选车完成.
		if(Mathf.Approximately(float_值x , trans_选车卡父级.localPosition.x)){//估算判断动画是否完毕
			//这里放状态切换
			
			if(!xck_选车卡_sz[int_目标选车卡ID].bool_可用){
				game_进入战场按钮.active=false;
				game_购买战车按钮.active=true;
			}else{
				game_进入战场按钮.active=true;
				game_购买战车按钮.active=false;
			}
			
			Quan_Ju.enum_所选坦克 = xck_选车卡_sz[int_目标选车卡ID].enum_所选坦克;
			// On the first pass the old and new cards are the same, so its model is hidden and
			// then shown again.
			xck_选车卡_sz[int_当前选车卡ID].game_坦克模型.SetActiveRecursively(false);
			int_当前选车卡ID = int_目标选车卡ID;
			xck_选车卡_sz[int_当前选车卡ID].renderer.material.mainTexture = texture_高亮选车卡;
			xck_选车卡_sz[int_当前选车卡ID].game_坦克模型.SetActiveRecursively(true);
			ZJM_Guan_Li_Qi.this_主界面管理器.xck_被选车卡 = xck_选车卡_sz[int_目标选车卡ID];
			//这里放星级切换
			int a = xck_选车卡_sz[int_当前选车卡ID].int_杀伤;
			foreach(Transform tran in trans_杀伤星_sz){
				if(a>0){
					tran.gameObject.active = true; 
				}else{
					tran.gameObject.active = false;
				}
				a--;
			}
			a = xck_选车卡_sz[int_当前选车卡ID].int_装甲;
			foreach(Transform tran in trans_装甲星_sz){
				if(a>0){
					tran.gameObject.active = true; 
				}else{
					tran.gameObject.active = false;
				}
				a--;
			}
			a = xck_选车卡_sz[int_当前选车卡ID].int_速度;
			foreach(Transform tran in trans_速度星_sz){
				if(a>0){
					tran.gameObject.active = true; 
				}else{
					tran.gameObject.active = false;
				}
				a--;
			}
			a = xck_选车卡_sz[int_当前选车卡ID].int_操控;
			foreach(Transform tran in trans_操控星_sz){
				if(a>0){
					tran.gameObject.active = true; 
				}else{
					tran.gameObject.active = false;
				}
				a--;
			}
			a = xck_选车卡_sz[int_当前选车卡ID].int_载弹;
			foreach(Transform tran in trans_载弹星_sz){
				if(a>0){
					tran.gameObject.active = true; 
				}else{
					tran.gameObject.active = false;
				}
				a--;
			}
			

			bool_选车完成=true;}
			// Writes the stepped x every frame until arrival, including on the commit frame.
			trans_选车卡父级.localPosition = new Vector3(float_值x,
			                                               trans_选车卡父级.localPosition.y,
			                                              trans_选车卡父级.localPosition.z);}
	}
	
	/// <summary>
	/// Copies each card's usable flag into the global unlock array by the same index, then saves.
	/// </summary>
	public void Gm_购买(){
		for(int a=0; a<xck_选车卡_sz.Length; a++){
			Quan_Ju.bool_选车卡开启_sz[a] = xck_选车卡_sz[a].bool_可用;
		}
		Quan_Ju.Set_存储记录();
		game_购买战车按钮.active = false;
		game_进入战场按钮.active = true;
		text_金币数.text = "$"+Quan_Ju.int_金币数;
	}
}
