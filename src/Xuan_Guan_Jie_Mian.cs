/*
 * Level-select screen. Fy_翻页 moves a clamped static level index and sets the 1-based selected
 * level ID. It shows the enter button or the locked notice from the unlock array, and shows one
 * level picture and one background. Start forces level 0 unlocked and shows it; Cs_初始化 resets to
 * the first level.
 */
using UnityEngine;

public class Xuan_Guan_Jie_Mian : MonoBehaviour {
	public static int int_目标关卡号;
	public GameObject[] game_背景图_sz,game_关卡图_sz;
	public GameObject game_进入战场按钮,game_未解锁提示;
	public TextMesh text_关卡号;
	
	void Start () {
		int_目标关卡号=0;
		Quan_Ju.bool_关卡开启数组[0] = true;
		Fy_翻页(0);
	}

	void Update () {
	}

	public void Cs_初始化(){
		Quan_Ju.int_所选关卡ID =1;
		foreach(GameObject gam in game_关卡图_sz){
			gam.SetActiveRecursively(false);
		}
		foreach(GameObject gam in game_背景图_sz){
			gam.SetActiveRecursively(false);
		}
		game_关卡图_sz[0].SetActiveRecursively(true);
		game_背景图_sz[0].SetActiveRecursively(true);
		int_目标关卡号 = 0;
		game_进入战场按钮.active = true;
		game_未解锁提示.SetActiveRecursively(false);
		text_关卡号.text = "" + (int_目标关卡号+1);
	}

	public void Fy_翻页(int int_翻页值){
		int_目标关卡号+=int_翻页值;
		if(int_目标关卡号<0){
			int_目标关卡号=0;
		}else if(int_目标关卡号>=Quan_Ju.int_关卡数){
			int_目标关卡号 = Quan_Ju.int_关卡数 - 1;
		}
		// The global ID is 1-based: index 0 gives ID 1.
		Quan_Ju.int_所选关卡ID = int_目标关卡号 + 1;
	
		if(Quan_Ju.bool_关卡开启数组[int_目标关卡号]){
			game_未解锁提示.SetActiveRecursively(false);
			game_进入战场按钮.active = true;
			
		}else{
			game_进入战场按钮.active = false;
			game_未解锁提示.SetActiveRecursively(true);
		}
		foreach(GameObject gam in game_关卡图_sz){
			gam.SetActiveRecursively(false);
		}
		foreach(GameObject gam in game_背景图_sz){
			gam.SetActiveRecursively(false);
		}
		// Levels past the end of the picture array reuse the last picture, while backgrounds
		// cycle. With 3 backgrounds, index 4 shows background 1.
		if(int_目标关卡号<game_关卡图_sz.Length){
			game_关卡图_sz[int_目标关卡号].SetActiveRecursively(true);
		}else{
			game_关卡图_sz[game_关卡图_sz.Length - 1].SetActiveRecursively(true);
		}
		game_背景图_sz[int_目标关卡号%game_背景图_sz.Length].SetActiveRecursively(true);
		text_关卡号.text = "" + (int_目标关卡号+1);
	}
}
