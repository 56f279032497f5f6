/*
 * A checkbox tied to one global setting chosen by its enum. On enable and every frame, it shows or
 * hides the tick mark from that flag. Jf_激发 plays the click sound and flips the flag.
 */
using UnityEngine;

public class Gou_Xuan_Qi : MonoBehaviour {
	
	public ENUM_勾选器 enum_勾选器;
	public GameObject game_对勾;

	void Start () {
	
	}
	
	void OnEnable () {
	Gx_勾选判断();
	}
	
	void Update () {
	Gx_勾选判断();
	}
	
	void Gx_勾选判断(){
		switch(enum_勾选器){
		case ENUM_勾选器.声音勾选:
			if(Quan_Ju.bool_声音开启){
				game_对勾.active =true;
			}else{
				game_对勾.active =false;}break;
		case ENUM_勾选器.重力勾选:
			if(Quan_Ju.bool_重力开启){
				game_对勾.active =true;
			}else{
				game_对勾.active =false;}break;
		// Inverted: the tick means full quality, that is, simple quality off.
		case ENUM_勾选器.画质勾选:
			if(Quan_Ju.bool_简单画质){
				game_对勾.active =false;
			}else{
				game_对勾.active=true;}break;
		}
	}
	
	public void Jf_激发(){
	ZJM_Guan_Li_Qi.this_主界面管理器.audio_按钮声音.Play();
		
		switch(enum_勾选器){
		case ENUM_勾选器.声音勾选:
			if(Quan_Ju.bool_声音开启==true){
			Quan_Ju.bool_声音开启=false;
			}else{
			Quan_Ju.bool_声音开启=true;}
			break;
		case ENUM_勾选器.重力勾选:
			if(Quan_Ju.bool_重力开启==true){
			Quan_Ju.bool_重力开启=false;
			}else{
			Quan_Ju.bool_重力开启=true;}
			break;
		case ENUM_勾选器.画质勾选:
			Quan_Ju.bool_简单画质 = Quan_Ju.bool_简单画质?false:true;
			break;
		}
	}
}
