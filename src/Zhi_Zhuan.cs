/*
 * Turns the object around y either at a constant speed in world space or, in random mode, toward a
 * random angle between a and b. The random angle is re-chosen every 3–5 s.
 */
using UnityEngine;

public class Zhi_Zhuan : MonoBehaviour {
	
public float float_角度a;
public float float_角度b=360f;
private float float_目标角度;
private Vector3 v3_角度;
public float float_转速;
public bool bool_随机模式;

// Use this for initialization
void Start () {

}

// Update is called once per frame
void Update () {

if(bool_随机模式){
if(!IsInvoking("Sj_随机角度")){
	// Integer Random.Range excludes 6, so the delay is 3, 4 or 5 seconds.
	Invoke("Sj_随机角度",Random.Range(3,6));}
// Takes a speed-limited step toward the target, then lerps only 10% of the way to it, so each
// frame turns at most a tenth of speed × deltaTime.
transform.localEulerAngles = new Vector3(0f,Mathf.LerpAngle(
	                                         transform.localEulerAngles.y,
	Mathf.MoveTowardsAngle(transform.localEulerAngles.y,float_目标角度,float_转速*Time.deltaTime),0.1f)
		);
}else {
	transform.Rotate(Vector3.up*Time.deltaTime*float_转速,Space.World); //沿世界坐标的y轴旋转
}
}

void Sj_随机角度(){
	float_目标角度 = Random.Range(float_角度a,float_角度b);
}
}
