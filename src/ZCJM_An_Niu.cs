/*
 * Battle-screen button: plays the UI sound and sets the static battle state to its configured
 * value.
 */
using UnityEngine;

public class ZCJM_An_Niu : MonoBehaviour {
	public ENUM_战场进程 enum_战场进程;
	
		public void Jf_击发(){
		Zhan_Chang_Guan_Li.this_战场管理器.audio_界面音效.Play();
		Zhan_Chang_Guan_Li.enum_战场进程 = enum_战场进程;
}
}
