/*
 * After float_延时时间 seconds, stops the attached particle emitter from emitting new particles.
 */
using UnityEngine;

public class Yan_Shi : MonoBehaviour {//销毁爆破粒子2.1特效用
	
	
	public float float_延时时间;
	
	void Start () {
		Invoke("Tz_停止发射粒子",float_延时时间);
	}
	void Tz_停止发射粒子(){
		particleEmitter.emit=false;
	}
}
