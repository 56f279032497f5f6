/*
 * Click handler: plays the menu click sound and sends its page offset to the target's Fy_翻页.
 */
using UnityEngine;

public class Fan_Yei_An_Niu : MonoBehaviour {
	
	public GameObject game_目标物体;
	public int int_翻页值;
	



public void Jf_激发(){
		ZJM_Guan_Li_Qi.this_主界面管理器.audio_按钮声音.Play();
		
	game_目标物体.SendMessage("Fy_翻页",int_翻页值);
}
}
