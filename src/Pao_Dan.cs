/*
 * A shell that moves forward every frame at its thrust and destroys itself after 1 s. Hitting a
 * collider named as either tank sends the damage message and spawns sparks, simple or full by
 * quality. Any other trigger spawns an explosion only in full quality. Any trigger contact
 * destroys the shell.
 */
using UnityEngine;

public class Pao_Dan : MonoBehaviour {
	
	public float float_推进力;
	public Transform tran_爆炸;
	public Transform trans_穿甲火花;
	public Transform trans_简单火花;
	public int int_攻击力;

	void Start () {
		Invoke("Xh_销毁自己",1f);
		if(Quan_Ju.bool_简单画质){
		light.enabled=false;}
	}
	
	void Update () {
		transform.Translate(Vector3.forward*Time.deltaTime*float_推进力);
	}
	
	void OnTriggerEnter(Collider other){
	
	if(other.name=="敌方坦克"||other.name=="我方坦克"){
	other.SendMessage("Bg_被攻击",int_攻击力,SendMessageOptions.DontRequireReceiver);
		if(Quan_Ju.bool_简单画质){
		Instantiate(trans_简单火花,transform.position,transform.rotation);}
		else{
		Instantiate(trans_穿甲火花,transform.position,transform.rotation);}
	}else{
		if(!Quan_Ju.bool_简单画质){
		Instantiate(tran_爆炸,transform.position,transform.rotation);}
	}
	Destroy(gameObject);
	}
	
	void Xh_销毁自己(){
		Destroy(gameObject);
	}
}
