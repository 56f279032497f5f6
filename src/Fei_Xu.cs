/*
 * Unless marked permanent, the wreckage starts a repeating check after 3 s that adds drag and
 * disables the child colliders. On the next tick, one second later, it destroys itself.
 */
using UnityEngine;

public class Fei_Xu : MonoBehaviour {
	
	public bool bool_不灭 = false;
	private bool bool_消除=false;
	
	void Start () {
		
		if(bool_不灭==false){
			InvokeRepeating("Xy_消隐",3f,1f);}
		
	}
	void Xy_消隐(){//假如判定消除，还在计划内再消除一次
		if(bool_消除){
			Destroy(gameObject);
		}
		bool_消除=true;
		foreach(Rigidbody r_b in GetComponentsInChildren<Rigidbody>()){
			r_b.drag = 1f;
			r_b.collider.enabled = false;
		}
	}
}
