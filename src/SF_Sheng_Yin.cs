/*
 * Clickable option that ZJM_Camera triggers; it hands its bool_开启声音 to the logo manager and starts
 * the scroll.
 */
using UnityEngine;

public class SF_Sheng_Yin : MonoBehaviour {
	
	public bool bool_开启声音;

	
	void Start () {
	}
	
	public void Jf_激发()
	{
		if(bool_开启声音)
		{
			Logo_GLQ.this_logo管理器.bool_开启声音=true;
		}
		else
		{
			Logo_GLQ.this_logo管理器.bool_开启声音=false;
		}
		
		Logo_GLQ.this_logo管理器.enum_logo进程=ENUM_logo进程.滚动;
	}
}
