/*
 * On every frame, sets this renderer's main texture to tex1 while bool_a is true, and to tex2
 * otherwise.
 */
using UnityEngine;

public class Shi_Yan : MonoBehaviour {
	
	public float a;
	public float b;
	public float c;
	public float d;
	
	public Vector3 v3;
	public Quaternion q4;
	
	public bool bool_a;
	
	public Texture tex1;
	public Texture tex2;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(bool_a)
		{
			renderer.material.mainTexture=tex1;
		}
		else
		{
			renderer.material.mainTexture=tex2;
		}
		
	}
}
