/*
 * Fills the leaderboard text from global arrays starting at index 1. An empty name slot is first
 * filled with level name 1, and that name is saved back into the array.
 */
using UnityEngine;

public class Pai_Hang_Bang : MonoBehaviour {
	public TextMesh[] text_战场名_sz;
	public TextMesh[] text_积分_sz;
	
	void Start () {
		
		for(int a=0; a<text_战场名_sz.Length; a++){
			if(Quan_Ju.string_排行名_sz[a+1]==string.Empty){
				Quan_Ju.string_排行名_sz[a+1] = Quan_Ju.string_实际关卡名_sz[1];}
			text_战场名_sz[a].text = Quan_Ju.string_排行名_sz[a+1];}
		for(int a=0; a<text_积分_sz.Length; a++){
			text_积分_sz[a].text = "积分:"+Quan_Ju.int_排名积分_sz[a+1];
		}
	}
}
