/*
 * Drives battles end to end through the Game helper. Each test first calls Game.Battle, or
 * Game.Menu, which restores the static fields and makes a new prefs file. It then acts by named
 * taps, keys, waits and tilts, and checks the battle manager, the player's tank, scene names,
 * on-screen texts and the saved file. Shoot and Enemy both read objects that exist only once a
 * battle is loaded.
 */
using UnityEngine;
using Xunit;

public class BattleTests
{
	/// <summary>
	/// Reads the manager's first enemy slot again on each call, so after a respawn or a reload it
	/// returns whatever object sits there then.
	/// </summary>
	static GameObject Enemy() { return Zhan_Chang_Guan_Li.this_战场管理器.trans_敌方坦克_sz[0].gameObject; }

	/// <summary>Waits for the reload, turns the player's tank to the target and fires one shell at it.</summary>
	static void Shoot(Transform target)
	{
		Game.Do("wait 2");
		Transform tank = WF_Tan_Ke.this_我方坦克.transform;
		// Setting the look point's y to 0 keeps the turn in the ground plane, provided the tank
		// itself stands at that height.
		tank.LookAt(new Vector3(target.position.x, 0, target.position.z));
		// The half-second wait after the space key gives the shell time to travel before the
		// caller checks the results.
		Game.Do("key space", "wait 0.5");
	}

	[Fact]
	public void BattleStartsWithTheFieldOfTheQualityAndTheLevelsEnemyCount()
	{
		// On level 1 the total to destroy is 10, while the field holds three enemy tanks at a
		// time.
		Zhan_Chang_Guan_Li m = Game.Battle();
		Assert.Equal("战场1", Game.Scene);
		Assert.Equal(10, m.int_敌人总数);
		Assert.Same(m.transform, Game.Find("复杂场地(Clone)").transform.parent);
		Assert.Equal(3, m.trans_敌方坦克_sz.Length);
		Assert.Equal("歼敌：0/10", Game.Text("歼敌数"));
		Assert.True(Game.Find("暂停").active);

		// Loading scene 2 directly with simple quality expects 40 enemies and the 简单场地 field.
		// After one host run, time is at 0, and 0.1 s later the scene is 主界面 with time back at 1.
		Quan_Ju.bool_简单画质 = true;
		Engine.LoadLevel(2);
		m = Zhan_Chang_Guan_Li.this_战场管理器;
		Assert.Equal(40, m.int_敌人总数);
		Host.Run(1);
		Assert.Same(m.transform, Game.Find("简单场地(Clone)").transform.parent);
		Assert.Equal(0f, Time.timeScale);
		Game.Do("wait 0.1");
		Assert.Equal("主界面", Game.Scene);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ShellsDestroyEnemiesWhichPayAndRespawnAndEnemiesShootBack()
	{
		Zhan_Chang_Guan_Li m = Game.Battle();
		// One kill is expected to leave a wreck and a spark, bring coins to 108 and move the count
		// to 1/10.
		GameObject enemy = Enemy();
		Shoot(enemy.transform);
		GameObject wreck = Game.Find("坦克废墟(Clone)");
		Assert.NotNull(wreck);
		Assert.NotNull(Game.Find("穿甲火花(Clone)"));
		Assert.Equal(108, Quan_Ju.int_金币数);
		Assert.Equal("108", Game.Text("钱数"));
		Assert.Equal("歼敌：1/10", Game.Text("歼敌数"));
		// The same enemy object should now sit within 5 units of a respawn anchor, so a kill
		// reuses the tank.
		Assert.Contains(m.trans_敌方复活锚点_sz, a => Vector3.Distance(a.position, enemy.transform.position) < 5);

		// Hitting 残骸 spawns a blast whose texture offset changes within 0.1 s, with its light on
		// and the pieces moving.
		Shoot(Game.Find("残骸").transform);
		Bao_Zha_Huo_Hua blast = Game.One<Bao_Zha_Huo_Hua>();
		Assert.NotNull(blast);
		Vector2 frame = blast.renderer.material.mainTextureOffset;
		Game.Do("wait 0.1");
		Assert.NotEqual(frame, blast.renderer.material.mainTextureOffset);
		Assert.True(blast.light_灯光.intensity > 0);
		Assert.NotEqual(Vector3.zero, Game.Find("残骸").GetComponent<Rigidbody>().velocity);
		Game.Do("wait 1.5");
		// Unity's bool test on a destroyed object is false, so these asserts check that the blast
		// and the wreck were removed.
		Assert.False(blast);
		Assert.False(wreck);

		Transform bar = She_Xian_Ji.this_主摄像机.trans_扣血指示条;
		// Polls for up to 60 s until an enemy hit shows on the damage bar, whose x scale starts at
		// 0.
		for (int i = 0; i < 60 && bar.localScale.x == 0; i++) Game.Do("wait 1");
		Assert.True(bar.localScale.x > 0);
	}

	[Fact]
	public void LastEnemyDestroyedWinsScoresOpensTheNextLevelWhichAsksActivation()
	{
		Zhan_Chang_Guan_Li m = Game.Battle();
		// With int_敌人残量 at 1, a single kill ends the level.
		m.int_敌人残量 = 1;
		Shoot(Enemy().transform);
		Assert.True(Game.Find("胜利确定").active);
		Assert.False(Enemy().active);
		int score = Quan_Ju.int_排名积分_sz[1];
		// A win must score above 121, the score the next test gets from a defeat after one kill.
		Assert.True(score > 121);
		Assert.Equal("积分:" + score, Game.Text("胜利积分"));
		Assert.Equal("诺曼底", Quan_Ju.string_排行名_sz[1]);
		Assert.True(Quan_Ju.bool_关卡开启数组[1]);
		// Game.Saved holds key, tab and value lines, so the unlock and the score must be written
		// before 胜利确定 is tapped.
		Assert.Contains("bool_关卡开启1\t1", Game.Saved);
		Assert.Contains("int_排名积分1\t" + score, Game.Saved);
		Game.Do("tap 胜利确定");
		Assert.Equal("主界面", Game.Scene);
	}

	[Fact]
	public void DefeatScoresThenRetryReloadsAndConfirmGoesToTheMenu()
	{
		Game.Battle();
		Shoot(Enemy().transform);
		// Bg_被攻击 with 100 fills the damage bar to 1, as the last test shows, which counts as a
		// defeat.
		Game.Find("我方坦克").SendMessage("Bg_被攻击", 100);
		Game.Do("wait 0.1");
		Assert.Equal("积分:121", Game.Text("战败积分"));
		Assert.Null(Game.Find("暂停"));
		Assert.Equal(121, Quan_Ju.int_排名积分_sz[1]);
		Assert.Contains("int_排名积分1\t121", Game.Saved);
		// A retry reloads 战场1 with the count at 0 and control allowed. After a second defeat,
		// index 1 keeps 121 and index 2 stays 0.
		Game.Do("tap 再挑战");
		Assert.Equal("战场1", Game.Scene);
		Assert.Equal("歼敌：0/10", Game.Text("歼敌数"));
		Assert.True(Zhan_Chang_Guan_Li.this_战场管理器.bool_坦克控制许可);
		Game.Find("我方坦克").SendMessage("Bg_被攻击", 100);
		Game.Do("wait 0.1", "tap 失败确认");
		Assert.Equal("主界面", Game.Scene);
		Assert.Equal(121, Quan_Ju.int_排名积分_sz[1]);
		Assert.Equal(0, Quan_Ju.int_排名积分_sz[2]);
	}

	[Fact]
	public void PauseStopsTimeByButtonEscapeOrSwitchingOut()
	{
		Game.Battle();
		// The pause command stands for switching out of the game and shows 切出式暂停面板文字 with time
		// stopped.
		Game.Do("pause");
		Assert.True(Game.Find("切出式暂停面板文字").active);
		Assert.Equal(0f, Time.timeScale);
		Game.Do("tap 继续游戏");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Game.Find("继续游戏"));
		Game.Do("tap 暂停");
		Assert.True(Game.Find("返回主界面提示面板文字").active);
		Vector3 enemy = Enemy().transform.position;
		Game.Do("wait 1");
		// An enemy position that is unchanged after one second shows that time stays stopped while
		// this prompt is open.
		Assert.Equal(enemy, Enemy().transform.position);
		// Escape closes the prompt. A second escape brings it back so that 返回主菜单 can be tapped.
		Game.Do("key escape");
		Assert.Null(Game.Find("继续游戏"));
		Game.Do("key escape", "tap 返回主菜单");
		Assert.Equal("主界面", Game.Scene);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void MmBuildOffersAPaidReviveThatIsRefusedAndActivationAfterAMinute()
	{
		Game.Menu();
		Quan_Ju.bool_MM版 = true;
		Game.Do("tap 开始游戏", "wait 1.5", "tap 选定战车", "tap 进入战场");
		// With bool_MM版 set, the defeat button reads 复活. The paid revive fails, offers another try
		// and leaves input unblocked.
		Game.Find("我方坦克").SendMessage("Bg_被攻击", 100);
		Game.Do("wait 0.1");
		Assert.Equal("复活", Game.Text("确认文字"));
		Game.Do("tap 失败确认", "tap 复活确认");
		Assert.Equal("支付失败：本机未开通\n短信支付。\n是否再次尝试？", Game.Text("复活面板文字"));
		Assert.True(Game.Find("复活确认").active);
		Assert.False(Quan_Ju.bool_屏蔽界面操控);

		// Loaded directly, level 2 shows no 激活确认 at 59 s, but shows it with time paused by 60.5 s.
		Engine.LoadLevel(2);
		Game.Do("wait 59");
		Assert.Null(Game.Find("激活确认"));
		Game.Do("wait 1.5");
		Assert.True(Game.Find("激活确认").active);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void PlayerDrivesByKeysOrTiltAndHitsFillTheDamageBarToDefeatUntilRevived()
	{
		Game.Battle();
		Transform tank = WF_Tan_Ke.this_我方坦克.transform;
		// Battle picks the first card, so the 象式 model is shown and 虎式 is absent.
		Assert.True(Game.Find(ENUM_所选坦克.象式.ToString()).active);
		Assert.Null(Game.Find(ENUM_所选坦克.虎式.ToString()));
		// One second forward ends between z 7.5 and 9. Half a second of right turning ends at a
		// yaw between 28° and 36°.
		Game.Do("hold up 1");
		Assert.InRange(tank.position.z, 7.5f, 9f);
		Game.Do("hold right 0.5");
		Assert.InRange(tank.eulerAngles.y, 28f, 36f);
		// With tilt control on, a tilt of 0, -1 outweighs holding up and leaves z between -2 and
		// 4.
		Quan_Ju.bool_重力开启 = true;
		Game.Do("tilt 0 -1", "hold up 1");
		Assert.InRange(tank.position.z, -2f, 4f);

		Transform bar = She_Xian_Ji.this_主摄像机.trans_扣血指示条;
		float lost = bar.localScale.x;
		tank.SendMessage("Bg_被攻击", 30);
		// 30 damage adds 0.3 to the x scale, so 100 damage fills the bar. The precision of 3
		// absorbs float error.
		Assert.Equal(lost + 0.3f, bar.localScale.x, 3);
		Game.Do("wait 0.1");
		Assert.True(Game.Find("暂停").active);
		tank.SendMessage("Bg_被攻击", 100);
		// Damage past the rest clamps the bar at exactly 1.
		Assert.Equal(1f, bar.localScale.x);
		Game.Do("wait 0.1");
		Assert.True(Game.Find("再挑战").active);
		Vector3 at = tank.position;
		Game.Do("tilt 0 1", "hold up 1");
		// A defeated tank ignores both tilt and keys.
		Assert.Equal(at, tank.position);

		// Fh_复活 empties the bar and lets the tank move again.
		WF_Tan_Ke.this_我方坦克.Fh_复活();
		Assert.Equal(0f, bar.localScale.x);
		Game.Do("hold up 1");
		Assert.NotEqual(at, tank.position);
	}
}
