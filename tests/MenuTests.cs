/*
 * Exercises start-up and the menus from a new game. This covers the logo's sound question, the
 * panels and the ways back, the exit and more-games prompts, and the graphics choice on first
 * launch. It also covers the settings ticks, the ranking board, and tank and level selection with
 * purchases. Each test begins with Game.New or Game.Menu. Game.Restart gives a second launch over
 * the same saved file. Checks read scene objects, static fields, Engine's recorded urls and quit
 * flag, and the saved text.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartReadsTheCarriersMusicSettingAndLoadsTheMenu()
	{
		// A new game lands on 主界面 with sound on and the 开启声音 question shown.
		Game.New();
		Assert.Equal("主界面", Game.Scene);
		Assert.True(Quan_Ju.bool_声音开启);
		Assert.True(Game.Find("开启声音").active);
	}

	[Theory]
	[InlineData("tap 开启声音", true)]
	[InlineData("tap 关闭声音", false)]
	[InlineData("key escape", false)]
	public void LogoRollsItsFramesThenTheMenuReloadsWithoutIt(string answer, bool sound)
	{
		Game.New();
		Logo_GLQ logo = Logo_GLQ.this_logo管理器;
		// Every answer, escape included, hides the question. Only tapping 开启声音 leaves the logo
		// audio playing.
		Game.Do(answer, "wait 2");
		Assert.False(logo.game_声音开启选项.active);
		Assert.Equal(sound, logo.audio.isPlaying);
		Assert.True(logo.game_滚动背板.active);
		// Two seconds in, the roll has left frame 0 for a later frame.
		Assert.False(logo.game_滚动_sz[0].active);
		Assert.Contains(logo.game_滚动_sz, frame => frame.active);
		// About 3.5 s after the answer, a new logo manager replaces the old one, the question is
		// gone and 开始游戏 shows, with no quit.
		Game.Do("wait 1.5");
		Assert.False(Engine.quit);
		Assert.NotSame(logo, Logo_GLQ.this_logo管理器);
		Assert.Null(Game.Find("开启声音"));
		Assert.True(Game.Find("开始游戏").active);
	}

	[Fact]
	public void MenuOpensEachPanelAndGoesBackByButtonOrEscape()
	{
		Game.Menu();
		foreach (string panel in new[] { "设置", "帮助", "关于", "排行榜" })
		{
			Game.Do("tap " + panel);
			// Each text name is the panel name plus 面板文字, except 排行榜, which takes 界面文字; for
			// example 设置 gives 设置面板文字.
			Assert.True(Game.Find(panel + (panel == "排行榜" ? "界面" : "面板") + "文字").active);
			// 关于 is closed with escape and the others with 返回. Either way 返回 is removed and the
			// menu returns.
			Game.Do(panel == "关于" ? "key escape" : "tap 返回");
			Assert.Null(Game.Find("返回"));
			Assert.True(Game.Find("开始游戏").active);
		}
		Game.Do("tap 开始游戏", "wait 1.5", "tap 选定战车");
		Assert.True(Game.Find("进入战场").active);
		// Escape steps back one screen at a time, from level to tank choice to the menu, without
		// quitting.
		Game.Do("key escape");
		Assert.True(Game.Find("选定战车").active);
		Game.Do("key escape");
		Assert.True(Game.Find("开始游戏").active);
		Assert.False(Engine.quit);
	}

	[Fact]
	public void MoreGamesOpensTheUrlAndEscapeExitsThroughTheSdkSaving()
	{
		Game.Menu();
		// Cancelling opens no page, while confirming records exactly one url.
		Game.Do("tap 更多游戏", "tap 取消");
		Assert.Empty(Engine.urls);
		Game.Do("tap 更多游戏", "tap 确定");
		Assert.Equal("http://g.10086.cn/", Assert.Single(Engine.urls));
		Assert.True(Game.Find("开始游戏").active);
		Quan_Ju.int_金币数 = 77;
		// Escape on the menu quits, and the coins set just before it must already be in the file.
		Game.Do("key escape");
		Assert.True(Engine.quit);
		Assert.Contains("int_金币数\t77", Game.Saved);
	}

	[Fact]
	public void ExitButtonOffersTheWebPageBeforeQuitting()
	{
		Game.Menu();
		// The exit prompt hides the menu. Confirming opens one page and then quits.
		Game.Do("tap 退出游戏");
		Assert.Null(Game.Find("开始游戏"));
		Game.Do("tap 确定");
		Assert.Single(Engine.urls);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void FirstLaunchOnASmallScreenChoosesSimpleGraphics()
	{
		// A first launch at 480 by 320 picks simple quality and shows a notice. Escape saves the
		// flag, so the second launch shows no notice.
		Game.New(480, 320);
		Assert.True(Quan_Ju.bool_简单画质);
		Assert.True(Game.Find("低画质提示面板文字").active);
		Game.Do("tap 知道了");
		Assert.Null(Game.Find("低画质提示面板文字"));
		Assert.True(Game.Find("开始游戏").active);
		Game.Do("tap 关闭声音", "wait 4", "key escape");
		Game.Restart(480, 320);
		Assert.Null(Game.Find("低画质提示面板文字"));
		Assert.True(Quan_Ju.bool_简单画质);
	}

	[Fact]
	public void SettingsToggleTheirTicksAndSoundOffMutes()
	{
		Game.Menu();
		AudioSource music = Game.Find("背景音乐").GetComponent<AudioSource>();
		// Each tap flips one setting. The ticks are read in child order; the third reads false
		// while bool_简单画质 is true.
		Game.Do("tap 设置", "tap 声音", "tap 重力感应", "tap 画质");
		Assert.False(Quan_Ju.bool_声音开启);
		Assert.Equal(0f, music.volume);
		Assert.True(Quan_Ju.bool_重力开启);
		Assert.True(Quan_Ju.bool_简单画质);
		Gou_Xuan_Qi[] ticks = Game.Find("设置面板").transform.GetComponentsInChildren<Gou_Xuan_Qi>();
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(ticks, t => t.game_对勾.active));
		Game.Do("tap 声音");
		// Sound on again restores volume 1 and its tick.
		Assert.Equal(1f, music.volume);
		Assert.True(ticks[0].game_对勾.active);
	}

	[Fact]
	public void RankingBoardShowsSavedRanksAndLevelOneForEmptyNames()
	{
		Game.New();
		// Values saved before Restart reach the next launch. The untouched entry 2 shows 诺曼底 with
		// 0, the name a level 1 win stores.
		Quan_Ju.int_排名积分_sz[1] = 5000;
		Quan_Ju.string_排行名_sz[1] = "柏林";
		Quan_Ju.Set_存储记录();
		Game.Restart();
		Game.Do("tap 关闭声音", "wait 4", "tap 排行榜");
		Assert.Equal("柏林", Game.Text("战场名1"));
		Assert.Equal("积分:5000", Game.Text("积分1"));
		Assert.Equal("诺曼底", Game.Text("战场名2"));
		Assert.Equal("积分:0", Game.Text("积分2"));
	}

	[Fact]
	public void TankSelectionPagesWithinItsEndsAndShowsTheCard()
	{
		Game.Menu();
		// 左翻 on the first card is ignored, so card 0 stays selected.
		Game.Do("tap 开始游戏", "tap 左翻", "wait 1.5");
		Xuan_Che_Jie_Mian screen = Xuan_Che_Jie_Mian.this_选车界面;
		Assert.Equal(0, screen.int_当前选车卡ID);
		Assert.True(Game.Find("选定战车").active);
		// Card 1 becomes 虎式, centred at x 400 of the 800-wide screen and highlighted. Being
		// locked, it shows 购买战车 instead of 选定战车.
		Game.Do("tap 右翻", "wait 2");
		Xuan_Che_Ka card = screen.xck_选车卡_sz[1];
		Assert.Equal(1, screen.int_当前选车卡ID);
		Assert.Equal(ENUM_所选坦克.虎式, Quan_Ju.enum_所选坦克);
		Assert.Equal(400, (int)Game.One<Camera>().WorldToScreenPoint(card.transform.position).x);
		Assert.Equal("高亮选车卡", card.renderer.material.mainTexture.name);
		Assert.True(Game.Find("购买战车").active);
		Assert.Null(Game.Find("选定战车"));
		// Only the current card shows its model, which turns over time.
		Assert.True(Game.Find("装甲星4").active);
		Assert.Null(Game.Find("装甲星5"));
		Assert.False(screen.xck_选车卡_sz[0].game_坦克模型.active);
		float yaw = card.game_坦克模型.transform.eulerAngles.y;
		Game.Do("wait 0.5");
		Assert.NotEqual(yaw, card.game_坦克模型.transform.eulerAngles.y);
		// Twelve taps pass the last card, but after 20 s the index rests on it.
		for (int i = 0; i < 12; i++) Game.Do("tap 右翻");
		Game.Do("wait 20");
		Assert.Equal(screen.xck_选车卡_sz.Length - 1, screen.int_当前选车卡ID);
	}

	[Fact]
	public void BuyingATankTakesCoinsOrAsksBillingWhichRefuses()
	{
		Game.Menu();
		Game.Do("tap 开始游戏", "tap 右翻", "wait 2");
		Xuan_Che_Ka tiger = Xuan_Che_Jie_Mian.this_选车界面.xck_选车卡_sz[1];
		// At 100 coins card 1 stays locked and coins stay at 100. The menu returns to 切换完毕 and
		// stays usable.
		Game.Do("tap 购买战车", "wait 0.2");
		Assert.False(tiger.bool_可用);
		Assert.Equal(100, Quan_Ju.int_金币数);
		Assert.Equal(ENUM_主界面进程.切换完毕, ZJM_Guan_Li_Qi.enum_主界面进程);
		Assert.False(Quan_Ju.bool_屏蔽界面操控);
		Assert.True(Game.Find("购买战车").active);

		// Card 3 costs 80 against 100 coins. Buying it leaves $20, removes the lock and saves both
		// the flag and the coins.
		Game.Do("tap 右翻", "wait 2", "tap 右翻", "wait 2");
		Xuan_Che_Ka iv = Xuan_Che_Jie_Mian.this_选车界面.xck_选车卡_sz[3];
		Game.Do("tap 购买战车");
		Assert.True(iv.bool_可用);
		Assert.Equal(20, Quan_Ju.int_金币数);
		Assert.Equal("$20", Game.Text("金币数"));
		Assert.False(iv.game_锁.active);
		Assert.True(Game.Find("选定战车").active);
		Assert.Contains("bool_选车卡开启3\t1", Game.Saved);
		Assert.Contains("int_金币数\t20", Game.Saved);
	}

	[Fact]
	public void LevelSelectionPagesAndHidesEnterOnLockedLevels()
	{
		Game.Menu();
		// 左翻 at level 1 keeps level 1.
		Game.Do("tap 开始游戏", "wait 1.5", "tap 选定战车", "tap 左翻");
		Xuan_Guan_Jie_Mian screen = Game.One<Xuan_Guan_Jie_Mian>();
		Assert.Equal("1", Game.Text("关卡号"));
		Assert.True(screen.game_关卡图_sz[0].active);
		// Level 2 shows its map and background, but 未解锁提示 replaces 进入战场.
		Game.Do("tap 右翻");
		Assert.Equal("2", Game.Text("关卡号"));
		Assert.True(screen.game_关卡图_sz[1].active);
		Assert.False(screen.game_关卡图_sz[0].active);
		Assert.True(screen.game_背景图_sz[1].active);
		Assert.Null(Game.Find("进入战场"));
		Assert.True(Game.Find("未解锁提示").active);
		// Entering level 1 loads scene 1 and saves bool_初次进入 as 0.
		Game.Do("tap 左翻", "tap 进入战场");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("bool_初次进入\t0", Game.Saved);
	}
}
