/*
 * Enemy tank logic run from FixedUpdate. Each tick it fills a reload meter, wanders to random
 * points around a patrol anchor, and, while in attack mode, turns its turret and barrel toward the
 * player tank. It fires when the muzzle ray hits the player. On Start it appends itself to the
 * battle manager's enemy array and rolls reduced starting HP. At zero HP it spawns wreckage, pays
 * coins and score, updates the kill text, and respawns at a random anchor instead of being
 * destroyed.
 */
using UnityEngine;

public class DF_Tan_Ke : MonoBehaviour {
	
	public int int_HP = 70;
	public int int_攻击力 =10;
	public Transform trans_炮塔;
	public Transform trans_炮管;
	public Transform trans_炮口;
	private int int_积分等级 = 1;
	private float float_巡逻半径 = 30f;
	public Transform trans_巡逻锚点;
	private float float_最大移动速度=7f;
	private int int_击毁奖励 = 8;

	private int int_HP暂存;
	private float float_转塔上限=325f;
	private float float_转塔下限=35f;
	private float float_仰角上限=340f;
	private float float_仰角下限=10f;
	private float float_炮塔转速 = 60f;
	public Pao_Dan pd_炮弹;
	private float float_装弹值;

	public Transform trans_坦克废墟;
	public Transform trans_简单废墟;
	private Transform trans_我方坦克;
	
	private Vector3 v3_起点;
	private Vector3 v3_目的地;
	private float float_移动速度=5f;
	private Vector3 v3_当前角度,v3_目标角度;
	private float float_转向速度=45f;
	private float float_最大爬坡仰角=50f;
	private float float_警觉半径=30f;
	private bool bool_攻击状态;

	private Transform[] trans_敌方坦克临时_sz;
	private Transform[] trans_复活锚点_sz;
void Start () {
		// The kill reward is 18 when the flag is set, otherwise 8.
		int_击毁奖励 = Quan_Ju.bool_MM版 ? 18:8;
		
		
		// Grows the shared enemy array by one, with this tank in the new last slot. For example, 3
		// entries become 4, and this tank sits at index 3.
		trans_敌方坦克临时_sz = Zhan_Chang_Guan_Li.this_战场管理器.trans_敌方坦克_sz;
		Zhan_Chang_Guan_Li.this_战场管理器.trans_敌方坦克_sz = new Transform[trans_敌方坦克临时_sz.Length+1];
		for(int a=0; a<trans_敌方坦克临时_sz.Length;a++){
			Zhan_Chang_Guan_Li.this_战场管理器.trans_敌方坦克_sz[a] = trans_敌方坦克临时_sz[a];
		}
		Zhan_Chang_Guan_Li.this_战场管理器.trans_敌方坦克_sz[trans_敌方坦克临时_sz.Length]=transform;
		
		// Unparenting keeps the patrol centre fixed in the world while the tank drives.
		trans_巡逻锚点.parent = null;
	
		trans_复活锚点_sz = Zhan_Chang_Guan_Li.this_战场管理器.trans_敌方复活锚点_sz;
		// Full HP is kept for respawns. The starting HP is divided by 1, 2 or 3, because integer
		// Random.Range excludes 4: 70 becomes 70, 35 or 23.
		int_HP暂存 = int_HP;
		int_HP /= Random.Range(1,4);
	
	// Shells pick their targets by this exact name.
	name = "敌方坦克";
	
	trans_我方坦克 = WF_Tan_Ke.this_我方坦克.transform;
	

	
	v3_起点 = transform.position;
	v3_目的地 = v3_起点;
	
	rigidbody.centerOfMass = new Vector3(0f,-2f,0f);
}

		void FixedUpdate () {
			// The meter rises 0.5 per second, so a shot is possible about every 2 s. It stops
			// rising just above 1.
			if(float_装弹值<=1f){
				float_装弹值+=0.5f*Time.deltaTime;}

			
	Yd_移动行为();
	Gj_攻击行为();
	
	if(int_HP<=0){
			if(Quan_Ju.bool_简单画质){
			Instantiate(trans_简单废墟,transform.position,transform.rotation);}
			else{
			Instantiate(trans_坦克废墟,transform.position,transform.rotation);}
		Quan_Ju.int_金币数 +=int_击毁奖励;
		She_Xian_Ji.this_主摄像机.text_钱数.text = ""+Quan_Ju.int_金币数;
		Zhan_Chang_Guan_Li.this_战场管理器.int_关卡积分 +=int_积分等级;
		Zhan_Chang_Guan_Li.this_战场管理器.int_敌人残量--;
		She_Xian_Ji.this_主摄像机.text_歼敌数.text=("歼敌："+(Zhan_Chang_Guan_Li.this_战场管理器.int_敌人总数-Zhan_Chang_Guan_Li.this_战场管理器.int_敌人残量)+"/"+Zhan_Chang_Guan_Li.this_战场管理器.int_敌人总数);
		
		// The same object is reused, so its entry in the enemy array stays valid.
		Fh_复活();}}
	//移动行为
	void Yd_移动行为(){
			// A new destination is scheduled 2–5 s ahead only when none is pending.
			if(!IsInvoking("Dw_定位目地点")){
				Invoke("Dw_定位目地点",Random.Range(2f,5f));}

			v3_当前角度 = transform.eulerAngles;
			// LookAt is used only to read the yaw toward the destination. Pitch and roll are put
			// back, and the yaw turns at most 45 degrees per second.
			transform.LookAt(v3_目的地);

			v3_目标角度 = transform.eulerAngles;
			transform.eulerAngles = new Vector3(v3_当前角度.x,Mathf.MoveTowardsAngle(v3_当前角度.y,v3_目标角度.y,float_转向速度*Time.deltaTime),v3_当前角度.z);
			// Speed drops as the nose pitches up: DeltaAngle(x, 0) is clamped to 0–50. So at 25
			// degrees of climb the tank moves at half speed, and at 50 or more it stops.
			transform.Translate(Vector3.forward*Time.deltaTime*float_移动速度*(1-Mathf.Clamp(Mathf.DeltaAngle(transform.eulerAngles.x,0),0,float_最大爬坡仰角)/float_最大爬坡仰角));
	}
	void Dw_定位目地点(){
			// The destination is a random point within 30 units of the anchor, at the anchor's
			// height.
			Vector2 v2_随机偏移 = Random.insideUnitCircle* float_巡逻半径;
			v3_目的地 = new Vector3(v2_随机偏移.x,0,v2_随机偏移.y) + trans_巡逻锚点.position;
			// Beyond 60 units from the anchor the tank drives at full speed. Otherwise its speed
			// is random in −1..7, so it may creep backward.
			if(Vector3.Distance(transform.position,trans_巡逻锚点.position) > float_巡逻半径*2){
			float_移动速度 = float_最大移动速度;
			}else{
			float_移动速度=Random.Range(-1f,float_最大移动速度);
			}
	}
	//攻击行为
	void Gj_攻击行为(){
			// Attack mode starts inside 30 units and ends only beyond 90.
			if(Vector3.Distance(transform.position,trans_我方坦克.position)<float_警觉半径){
			bool_攻击状态 = true;
			}else if(Vector3.Distance(transform.position,trans_我方坦克.position)>float_警觉半径*3){
			bool_攻击状态 = false;
			}
			if(bool_攻击状态){
			v3_当前角度 = trans_炮塔.localEulerAngles;
			trans_炮塔.LookAt(trans_我方坦克);
			// Only yaw is kept, offset by 180. The stepped yaw is then clamped to 35–325, which
			// keeps the turret out of the 70-degree arc around 0.
			trans_炮塔.localEulerAngles = new Vector3(0f,trans_炮塔.localEulerAngles.y+180f);
			v3_目标角度 = trans_炮塔.localEulerAngles;
			trans_炮塔.localEulerAngles = new Vector3(0f,Mathf.Clamp(Mathf.MoveTowards(v3_当前角度.y,v3_目标角度.y,float_炮塔转速*Time.deltaTime),float_转塔下限,
							float_转塔上限));
					
			v3_当前角度 = trans_炮管.localEulerAngles;
			trans_炮管.LookAt(trans_我方坦克);
			v3_目标角度=trans_炮管.localEulerAngles;
			// Barrel pitch steps toward the aim at the turret speed, while local y stays fixed at
			// 180.
			trans_炮管.localEulerAngles = new Vector3(Mathf.MoveTowardsAngle(v3_当前角度.x,v3_目标角度.x,float_炮塔转速*Time.deltaTime),180f);
			
			// Euler x wraps to 0–360. Values of 180 and above are held at 340 or higher, and
			// values below 180 at 10 or lower, so pitch stays between −20 and +10 degrees.
			if((trans_炮管.localEulerAngles.x)<float_仰角上限){
				if(trans_炮管.localEulerAngles.x >= 180){
					trans_炮管.localEulerAngles = new Vector3(float_仰角上限,trans_炮管.localEulerAngles.y);
					}}					
			if((trans_炮管.localEulerAngles.x)>float_仰角下限){
				if(trans_炮管.localEulerAngles.x < 180){
					trans_炮管.localEulerAngles = new Vector3(float_仰角下限,trans_炮管.localEulerAngles.y);
					}}

			// A full meter is spent even when the ray's first hit is not the player, so a blocked
			// shot still waits for a full reload.
			if(float_装弹值>1){
			float_装弹值=0;
			Ray r_ray = new Ray(trans_炮口.position,trans_炮口.forward);
			RaycastHit r_hit;
			if(Physics.Raycast(r_ray,out r_hit)){
				if(r_hit.collider.name =="我方坦克"){
				v3_当前角度 = trans_炮口.localEulerAngles;
				// Jitters the muzzle by up to ±5 degrees of pitch and ±7 of yaw only while the
				// shell spawns, then restores it.
				trans_炮口.localEulerAngles=new Vector3(Random.Range(-5f,5f),Random.Range(-7f,7f));
				Pao_Dan pd = (Pao_Dan)Instantiate(pd_炮弹,trans_炮口.position,trans_炮口.rotation);
				pd.int_攻击力 = int_攻击力;
				trans_炮口.localEulerAngles = v3_当前角度;}}}
	}
}
/// <summary>
/// Called by shells through SendMessage. Being hit forces attack mode at any distance.
/// </summary>
void Bg_被攻击(int int_攻击力){
	int_HP-=int_攻击力;
	bool_攻击状态 = true;}

void Fh_复活(){
	// Respawn HP is full HP divided by a float in [1, 2], e.g. 70 / 1.4 = 50.
	int_HP=(int)(int_HP暂存/Random.Range(1f,2f));
	bool_攻击状态 = false;
	// Integer Random.Range excludes the length, so any index is valid. The anchor array must not
	// be empty.
	int int_锚点号 = Random.Range(0,trans_复活锚点_sz.Length);
	transform.position = trans_复活锚点_sz[int_锚点号].position;
	transform.eulerAngles = trans_复活锚点_sz[int_锚点号].eulerAngles;
}
}
