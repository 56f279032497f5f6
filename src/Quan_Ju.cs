/*
 * The static fields keep their values across scene loads. They are saved through PlayerPrefs under
 * keys named after each field, with array entries adding their index. Bools are stored as the ints
 * 1 and 0.
 */
using UnityEngine;

/// <summary>
/// Globals shared by every scene. Set_存储记录 saves coins, activation, settings, the first-launch flag,
/// unlocked tanks and levels and the ranks; Gat_读取存档 reads them back, keeping the values below where
/// nothing is saved.
/// </summary>
public class Quan_Ju {
	public static bool bool_MM版 = false;
	public static bool bool_付费激活;
	public static bool bool_声音开启;
	public static bool bool_重力开启;
	public static bool bool_简单画质;
	public static bool bool_初次进入 = true;
	public static bool bool_屏蔽界面操控;
	
	public static int int_金币数 = 100;
	public static int int_关卡数 = 5;
	public static int int_所选关卡ID = 1;
	public static bool[] bool_关卡开启数组 = {true,false,false,false,false};
	public static bool[] bool_选车卡开启_sz = new bool[11];
	public static ENUM_所选坦克 enum_所选坦克 = ENUM_所选坦克.象式;
	
	public static string string_当前关卡名 = string.Empty;
	public static string[] string_实际关卡名_sz = {string.Empty,"诺曼底","阿拉曼","库尔斯克","阿登","柏林"};
	public static int int_排名数量 = 6;
	/// <summary>
	/// The ranking arrays have six slots, but both the save loop and the read loop start at 1, so
	/// slot 0 is never stored.
	/// </summary>
	public static int[] int_排名积分_sz = new int[int_排名数量];
	public static string[] string_排行名_sz = {string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
	
	public static void Set_存储记录(){
		PlayerPrefs.SetInt("int_金币数",int_金币数);
		Cb_存布尔("bool_付费激活",bool_付费激活);
		Cb_存布尔("bool_声音开启",bool_声音开启);
		Cb_存布尔("bool_重力开启",bool_重力开启);
		Cb_存布尔("bool_简单画质",bool_简单画质);
		Cb_存布尔("bool_初次进入",bool_初次进入);
		// The keys run from bool_选车卡开启0 to bool_选车卡开启10, one for each of the 11 entries.
		for(int a=0; a<bool_选车卡开启_sz.Length; a++){
			Cb_存布尔("bool_选车卡开启"+a,bool_选车卡开启_sz[a]);}
		for(int a=0; a<bool_关卡开启数组.Length; a++){
			Cb_存布尔("bool_关卡开启"+a,bool_关卡开启数组[a]);}
		for(int a=1; a<int_排名数量; a++){
			PlayerPrefs.SetInt("int_排名积分"+a,int_排名积分_sz[a]);
			PlayerPrefs.SetString("string_排行名"+a,string_排行名_sz[a]);}
		// Writes the values set above to storage at once, instead of waiting for the application
		// to quit.
		PlayerPrefs.Save();
	}
	
	public static void Gat_读取存档(){
		// Each read passes the field's current value as the default, so a key that was never saved
		// leaves the field unchanged.
		int_金币数 = PlayerPrefs.GetInt("int_金币数",int_金币数);
		bool_付费激活 = Dq_读布尔("bool_付费激活",bool_付费激活);
		bool_声音开启 = Dq_读布尔("bool_声音开启",bool_声音开启);
		bool_重力开启 = Dq_读布尔("bool_重力开启",bool_重力开启);
		bool_简单画质 = Dq_读布尔("bool_简单画质",bool_简单画质);
		bool_初次进入 = Dq_读布尔("bool_初次进入",bool_初次进入);
		for(int a=0; a<bool_选车卡开启_sz.Length; a++){
			bool_选车卡开启_sz[a] = Dq_读布尔("bool_选车卡开启"+a,bool_选车卡开启_sz[a]);}
		for(int a=0; a<bool_关卡开启数组.Length; a++){
			bool_关卡开启数组[a] = Dq_读布尔("bool_关卡开启"+a,bool_关卡开启数组[a]);}
		for(int a=1; a<int_排名数量; a++){
			int_排名积分_sz[a] = PlayerPrefs.GetInt("int_排名积分"+a,int_排名积分_sz[a]);
			string_排行名_sz[a] = PlayerPrefs.GetString("string_排行名"+a,string_排行名_sz[a]);}
	}
	
	static void Cb_存布尔(string string_键,bool bool_值){
		PlayerPrefs.SetInt(string_键,bool_值?1:0);
	}
	
	/// <summary>
	/// Only a stored 1 reads as true; any other stored value reads as false.
	/// </summary>
	static bool Dq_读布尔(string string_键,bool bool_值){
		return PlayerPrefs.GetInt(string_键,bool_值?1:0)==1;
	}
}
