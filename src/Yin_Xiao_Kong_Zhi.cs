/*
 * Sets the attached audio to 0 or back to its starting volume according to the global sound flag.
 * It does this once at start, or every 0.1 s when continuous checking is on.
 */
using UnityEngine;

public class Yin_Xiao_Kong_Zhi : MonoBehaviour {
public bool bool_连续监测;
private float float_初始音量;
	// Use this for initialization
	void Start () {
		if(audio){
			float_初始音量 = audio.volume;
			if(!Quan_Ju.bool_声音开启){
		audio.volume = 0;}
		if(bool_连续监测){
			InvokeRepeating("Sz_设置声音",0f,0.1f);}}
	}
	void Sz_设置声音(){
		if(Quan_Ju.bool_声音开启){
					audio.volume = float_初始音量;
			}else{
				audio.volume = 0;}
	}
}
