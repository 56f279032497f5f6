using UnityEngine;

/// <summary>
/// The player's tank: drives from the axes, or from the device tilt when tilt control is on, fires a shell
/// whenever the fire key is down and the reload gauge is full, shows hits on the damage bar, and ends the
/// battle in defeat at HP 0.
/// </summary>
public class WF_Tan_Ke : MonoBehaviour {
	public static WF_Tan_Ke this_我方坦克;
	
	public int int_HP = 100;
	public int int_攻击力 = 70;
	public float float_移动速度 = 8f;
	public float float_转向速度 = 60f;
	public Transform trans_炮口;
	public Pao_Dan pd_炮弹;
	// Each model is named after its tank in ENUM_所选坦克.
	public GameObject[] game_坦克模型_sz;
	private int int_HP暂存;
	private float float_装弹值;
	
	void Awake () {
		this_我方坦克 = this;
		// Shells and enemy rays recognise the player by this name.
		name = "我方坦克";
		int_HP暂存 = int_HP;
	}
	
	void Start () {
		foreach(GameObject game_模型 in game_坦克模型_sz){
			game_模型.SetActiveRecursively(game_模型.name==Quan_Ju.enum_所选坦克.ToString());
		}
	}
	
	void Update () {
		if(float_装弹值<=1f){
			float_装弹值+=0.5f*Time.deltaTime;}
		if(!Zhan_Chang_Guan_Li.this_战场管理器.bool_坦克控制许可){
			return;}
		
		float float_前进 = Input.GetAxis("Vertical");
		float float_转向 = Input.GetAxis("Horizontal");
		if(Quan_Ju.bool_重力开启){
			float_前进 = Mathf.Clamp(Input.acceleration.y,-1f,1f);
			float_转向 = Mathf.Clamp(Input.acceleration.x,-1f,1f);
		}
		transform.Rotate(Vector3.up*float_转向*float_转向速度*Time.deltaTime);
		transform.Translate(Vector3.forward*float_前进*float_移动速度*Time.deltaTime);
		
		if(Input.GetKey("space") && float_装弹值>1f){
			float_装弹值 = 0;
			Pao_Dan pd = (Pao_Dan)Instantiate(pd_炮弹,trans_炮口.position,trans_炮口.rotation);
			pd.int_攻击力 = int_攻击力;
		}
	}
	
	/// <summary>
	/// Received through SendMessage from shells. The damage bar's x scale is the share of HP lost.
	/// </summary>
	void Bg_被攻击(int int_攻击力){
		if(int_HP<=0){
			return;}
		int_HP-=int_攻击力;
		if(int_HP<0){
			int_HP = 0;}
		Bz_标注血条();
		if(int_HP==0){
			Zhan_Chang_Guan_Li.this_战场管理器.bool_坦克控制许可 = false;
			Zhan_Chang_Guan_Li.enum_战场进程 = ENUM_战场进程.失败面板;
		}
	}
	
	public void Fh_复活(){
		int_HP = int_HP暂存;
		Bz_标注血条();
		Zhan_Chang_Guan_Li.this_战场管理器.bool_坦克控制许可 = true;
	}
	
	void Bz_标注血条(){
		Transform trans_血条 = She_Xian_Ji.this_主摄像机.trans_扣血指示条;
		trans_血条.localScale = new Vector3(1f-(float)int_HP/int_HP暂存,trans_血条.localScale.y,trans_血条.localScale.z);
	}
}
