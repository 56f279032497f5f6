/*
 * Card data for the vehicle-select screen. Start writes the price label. Cs_初始化 hides the price
 * and the lock once the card is usable, but never shows them again.
 */
using UnityEngine;

public class Xuan_Che_Ka : MonoBehaviour {
	public int int_价格;
	public bool bool_可用;//false为未解锁
	public int int_选车卡ID;
	public ENUM_所选坦克 enum_所选坦克;
	public GameObject game_坦克模型;
	public int int_杀伤,int_装甲,int_速度,int_操控,int_载弹;
	public TextMesh text_标价;
	public GameObject game_锁;
	
	void Start () {
		text_标价.text = "$" + int_价格;
		Cs_初始化();
	}
	
	void Update () {
	}
	
	public void Cs_初始化(){
		if(bool_可用){
			text_标价.gameObject.active = false;
			game_锁.active = false;
		}
	}
}
