/*
 * Rotates the object each frame by v3 degrees per second around its local axes.
 */
using UnityEngine;

public class Zhuan_Dong : MonoBehaviour {
	public Vector3 v3;


void Start () {
}

void Update () {
transform.Rotate(v3*Time.deltaTime);
}
}
