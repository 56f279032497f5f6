/*
 * Initializes billing on Awake, copies its music setting into Quan_Ju.bool_声音开启, then loads scene
 * 主界面.
 */
using UnityEngine;

public class Chu_Qi_Dong : MonoBehaviour {

	void Awake () 
	{
		CmBillingAndroid.Instance.InitializeApp();
		Quan_Ju.bool_声音开启=CmBillingAndroid.Instance.IsMusicEnabled();
		
		Application.LoadLevel("主界面");
	}
}
