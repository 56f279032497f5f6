using UnityEngine;

/// <summary>
/// Battle camera: holds the HUD and panels, follows the player's tank from behind, and sends Jf_击发 to
/// the collider a tap hits unless input is blocked.
/// </summary>
public class She_Xian_Ji : MonoBehaviour {
	public static She_Xian_Ji this_主摄像机;
	public static Transform tran_主摄像机;
	
	public TextMesh text_钱数,text_歼敌数,text_战败积分,text_积分;
	public TextMesh text_失败面板_确认按钮文字,text_复活面板文字,text_激活面板确认文字;
	public GameObject game_暂停按钮,game_返回主界面提示面板,game_失败面板,game_胜利面板;
	public GameObject game_复活面板,game_激活面板,game_切出式暂停面板;
	public Transform trans_扣血指示条;
	public ZCJM_An_Niu zcjman_失败面板确认按钮,zcjman_复活面板确认按钮,zcjman_激活面板确认按钮;
	public Vector3 v3_跟随偏移 = new Vector3(0f,6f,-12f);
	public float float_俯角 = 15f;
	
	void Awake () {
		this_主摄像机 = this;
		tran_主摄像机 = transform;
	}
	
	void Start () {
		text_钱数.text = ""+Quan_Ju.int_金币数;
		text_歼敌数.text = "歼敌：0/"+Zhan_Chang_Guan_Li.this_战场管理器.int_敌人总数;
	}
	
	void Update () {
		if(Input.GetButtonDown("Fire1")){
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit) && !Quan_Ju.bool_屏蔽界面操控){
				hit.collider.SendMessage("Jf_击发",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void LateUpdate () {
		Transform trans_坦克 = WF_Tan_Ke.this_我方坦克.transform;
		transform.eulerAngles = new Vector3(float_俯角,trans_坦克.eulerAngles.y,0f);
		transform.position = trans_坦克.position + Quaternion.Euler(0f,trans_坦克.eulerAngles.y,0f)*v3_跟随偏移;
	}
}
