/*
 * Pins the menu's UI anchors to the screen edges once in Start, so they fit any aspect ratio.
 * After that, each Fire1 press is turned into a raycast, and the collider it hits is sent Jf_激发,
 * which is how the menu buttons receive clicks.
 */
using UnityEngine;

public class ZJM_Camera : MonoBehaviour {
	
	public Transform trans_选车_钱数坐标;
	public Transform trans_选车_返回坐标;
	public Transform trans_选关_返回坐标;
	public Transform trans_选车_左翻坐标;
	public Transform trans_选车_右翻坐标;
	public Transform trans_选车_参数坐标;
	public Transform trans_主界_退出坐标;
	public Transform[] trans_是键根轴_sz;
	public Transform[] trans_否键根轴_sz;
	
	/// <summary>
	/// Parent remembered while an anchor is briefly made a child of the camera.
	/// </summary>
	private Transform trans_暂存父级;
	
	// Use this for initialization
	void Start () {
		// The anchor is made a child of the camera, which keeps its world position, so
		// localPosition.z becomes its depth in front of the camera. ViewportToWorldPoint then
		// moves it to the viewport corner at that same depth (here top-left, (0,1)), and the old
		// parent is restored. The next four anchors are also restored to this stored parent.
		trans_暂存父级=trans_选车_钱数坐标.parent;
		trans_选车_钱数坐标.parent=transform;
		trans_选车_钱数坐标.position=camera.ViewportToWorldPoint(new Vector3(0,1,trans_选车_钱数坐标.localPosition.z));
		trans_选车_钱数坐标.parent=trans_暂存父级;
		
		trans_选车_返回坐标.parent=transform;
		trans_选车_返回坐标.position=camera.ViewportToWorldPoint(new Vector3(1,1,trans_选车_返回坐标.localPosition.z));
		trans_选车_返回坐标.parent=trans_暂存父级;
		
		// The field-select back button reuses the world position of the tank-select back button.
		trans_选关_返回坐标.position=trans_选车_返回坐标.position;
		
		trans_选车_左翻坐标.parent=transform;
		trans_选车_左翻坐标.position=camera.ViewportToWorldPoint(new Vector3(0,0,trans_选车_左翻坐标.localPosition.z));
		trans_选车_左翻坐标.parent=trans_暂存父级;
		
		trans_选车_右翻坐标.parent=transform;
		trans_选车_右翻坐标.position=camera.ViewportToWorldPoint(new Vector3(1,0,trans_选车_右翻坐标.localPosition.z));
		trans_选车_右翻坐标.parent=trans_暂存父级;
		
		trans_选车_参数坐标.parent=transform;
		trans_选车_参数坐标.position=camera.ViewportToWorldPoint(new Vector3(0,0.5f,trans_选车_参数坐标.localPosition.z));
		trans_选车_参数坐标.parent=trans_暂存父级;
		
		trans_暂存父级=trans_主界_退出坐标.parent;
		trans_主界_退出坐标.parent=transform;
		trans_主界_退出坐标.position=camera.ViewportToWorldPoint(new Vector3(1,1,trans_主界_退出坐标.localPosition.z));
		trans_主界_退出坐标.parent=trans_暂存父级;
		
		foreach(Transform T in trans_是键根轴_sz)
		{
			trans_暂存父级=T.parent;
			T.parent=transform;
			T.position=camera.ViewportToWorldPoint(new Vector3(0,0,T.localPosition.z));
			T.parent=trans_暂存父级;
		}
		
		// Each yes-key root goes to the bottom-left corner and each no-key root to the
		// bottom-right, and every one goes back to its own parent.
		foreach(Transform T in trans_否键根轴_sz)
		{
			trans_暂存父级=T.parent;
			T.parent=transform;
			T.position=camera.ViewportToWorldPoint(new Vector3(1,0,T.localPosition.z));
			T.parent=trans_暂存父级;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Clicks are ignored while Quan_Ju.bool_屏蔽界面操控 is set; DontRequireReceiver lets colliders
		// that have no Jf_激发 be hit without error.
		if( Input.GetButtonDown("Fire1") )
		{
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(
				Physics.Raycast( ray, out hit )
				&& !Quan_Ju.bool_屏蔽界面操控
			)
			{
				hit.collider.SendMessage("Jf_激发",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
