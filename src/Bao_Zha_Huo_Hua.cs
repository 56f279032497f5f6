/*
 * Plays a 5×5 sprite-sheet explosion by stepping the material's texture offset one cell per wait,
 * and turns toward the main camera every frame. In full quality it also detaches the spark and
 * smoke particles, gives nearby rigidbodies one explosion push at start, and sets the light's
 * intensity from a curve on each frame. After the last cell, the coroutine destroys the parent
 * object.
 */
using UnityEngine;
using System.Collections;

public class Bao_Zha_Huo_Hua : MonoBehaviour {
	
	private int int_行列数 = 5;
	public float float_播放速度 = 1f/30f;
	public Light light_灯光;
	public AnimationCurve ani_灯光曲线;
	public Transform trans_烟雾粒子;
	public Transform trans_火星粒子;
	public float float_冲击半径 = 5f;
	public float float_冲击力 = 10f;
	public float float_爆点偏移 = 5f;
	
	void Start(){
		// A scale of 1/5 shows one cell. An offset y of 1−1/5 = 0.8 selects the top-left cell,
		// because texture v runs upward.
		renderer.material.mainTextureScale = new Vector2(1f/int_行列数,1f/int_行列数);
		renderer.material.mainTextureOffset = new Vector2(0,1f-1f/int_行列数);
		StartCoroutine(Xt_协同程序());

		if(!Quan_Ju.bool_简单画质){
			// Unparenting lets the particles outlive the parent that is destroyed at the end of
			// the animation.
			trans_火星粒子.parent = null;
			trans_烟雾粒子.parent = null;

			Collider[] c_array = Physics.OverlapSphere(transform.position,float_冲击半径);
			foreach(Collider c in c_array){
				if(c.rigidbody){
					c.rigidbody.AddExplosionForce(float_冲击力,transform.position,float_冲击半径,float_爆点偏移);}}
		}
	}

	void Update () {
	transform.LookAt(She_Xian_Ji.tran_主摄像机,Vector3.right);
	}
	
	/// <summary>
	/// Walks the rows top to bottom and the columns left to right: frame 0 is offset (0, 0.8),
	/// frame 4 is (0.8, 0.8), frame 5 is (0, 0.6). That makes 25 frames, about 0.83 s at the
	/// default speed.
	/// </summary>
	IEnumerator Xt_协同程序(){
		int int_帧位=0;
		float float_步幅 = 1f/int_行列数;
		float float_相位x,float_相位y=1f-float_步幅;
	for(int y=1; y<=int_行列数; y++){
		float_相位x=0;
	for(int x=1; x<=int_行列数; x++){
	renderer.material.mainTextureOffset=new Vector2(float_相位x,float_相位y);
		if(!Quan_Ju.bool_简单画质){
		// The curve is sampled at the frame index (0–24), not at time, so its keys must use that
		// scale.
		light_灯光.intensity = ani_灯光曲线.Evaluate(int_帧位);}
		yield return new WaitForSeconds(float_播放速度);
	int_帧位++;
	float_相位x+=float_步幅;}
	float_相位y-=float_步幅;}

	Destroy(transform.parent.gameObject);
	yield return null;}
}
