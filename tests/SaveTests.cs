/*
 * Checks that saved values come back at relaunch. One test writes static fields and calls
 * Set_存储记录; the other plays through the menus and quits with escape. Game.Restart then restores
 * the first static values but keeps the file, so every value read back comes from that file.
 */
using Xunit;

public class SaveTests
{
	[Fact]
	public void SavedProgressAndSettingsComeBackAfterARestart()
	{
		Game.New();
		Quan_Ju.int_金币数 = 345;
		Quan_Ju.bool_付费激活 = true;
		Quan_Ju.bool_重力开启 = true;
		Quan_Ju.bool_选车卡开启_sz[4] = true;
		Quan_Ju.bool_关卡开启数组[2] = true;
		Quan_Ju.int_排名积分_sz[3] = 900;
		Quan_Ju.string_排行名_sz[3] = "阿登";
		Quan_Ju.Set_存储记录();
		Game.Restart();
		Assert.Equal(345, Quan_Ju.int_金币数);
		Assert.True(Quan_Ju.bool_付费激活 && Quan_Ju.bool_重力开启 && Quan_Ju.bool_选车卡开启_sz[4] && Quan_Ju.bool_关卡开启数组[2]);
		// Untouched neighbouring indexes stay false, so each index is stored on its own.
		Assert.False(Quan_Ju.bool_选车卡开启_sz[3] || Quan_Ju.bool_关卡开启数组[1]);
		Assert.Equal(900, Quan_Ju.int_排名积分_sz[3]);
		Assert.Equal("阿登", Quan_Ju.string_排行名_sz[3]);
	}

	[Fact]
	public void ProgressMadeInPlaySurvivesQuittingAndStartingAgain()
	{
		Game.Menu();
		Game.Do("tap 设置", "tap 声音", "tap 画质", "key escape", "tap 开始游戏");
		for (int i = 0; i < 3; i++) Game.Do("tap 右翻", "wait 2");
		Game.Do("tap 购买战车", "key escape", "key escape");
		Assert.True(UnityEngine.Engine.quit);
		Game.Restart();
		Assert.True(Game.Find("开启声音").active);
		Game.Do("tap 关闭声音", "wait 4", "tap 开始游戏", "wait 1");
		Assert.True(Xuan_Che_Jie_Mian.this_选车界面.xck_选车卡_sz[3].bool_可用);
		Assert.Equal("20", Game.Text("金币数"));
		Assert.False(Quan_Ju.bool_声音开启);
		Assert.True(Quan_Ju.bool_简单画质);
	}
}
