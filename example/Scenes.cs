/*
 * Builds every scene from bare objects in code, and each builder is run when its scene loads.
 * Small helpers create a named object at a local position and add the components the game scripts
 * expect. Each builder then wires the created objects into the public fields of the managers, the
 * cameras and the buttons. Zhu_Jie_Mian fills the static yesRoots and noRoots lists through
 * Confirm and copies them to its camera at the end, so the lists must be reset before the first
 * Confirm. The battle builder turns finished templates into prefabs with Engine.Prefab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene in code from blank placeholders: only the objects and references the scripts use,
/// named after what they are. The interface lies 10 units in front of its camera.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Sets the parent before the local position, so x, y and z are relative to the parent, or to
	/// the world when the parent is null. Rotation and scale are reset so that the child inherits
	/// only its parent's transform.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		g.transform.localRotation = Quaternion.identity;
		g.transform.localScale = Vector3.one;
		return g;
	}

	/// <summary>
	/// A picture has only a Renderer, so Host.Show never lists it, because Show lists only objects
	/// with a collider or a TextMesh.
	/// </summary>
	static GameObject Pic(string name, Transform parent, float x, float y, float z)
	{
		GameObject g = Obj(name, parent, x, y, z);
		g.AddComponent<Renderer>();
		return g;
	}

	static TextMesh Text(string name, Transform parent, float x, float y, float z, string text)
	{
		TextMesh t = Obj(name, parent, x, y, z).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// The box collider makes the object a target for the camera's raycast, which sends Jf_击发 to
	/// whatever collider a tap hits. Host.Find and Host.Show also prefer or list objects that have
	/// a collider. T must have a parameterless constructor because AddComponent&lt;T&gt; creates
	/// it.
	/// </summary>
	static T Button<T>(string name, Transform parent, float x, float y, float z) where T : Component, new()
	{
		GameObject g = Obj(name, parent, x, y, z);
		g.AddComponent<BoxCollider>().size = new Vector3(2.4f, 0.8f, 0.2f);
		return g.AddComponent<T>();
	}

	static ZJM_An_Niu Zjm(string name, Transform parent, float x, float y, float z, ENUM_主界面进程 state)
	{
		ZJM_An_Niu b = Button<ZJM_An_Niu>(name, parent, x, y, z);
		b.enum_切换进程 = state;
		return b;
	}

	/// <summary>
	/// Battle buttons always sit at z 10, the depth of the HUD plane inside the scaled interface.
	/// </summary>
	static ZCJM_An_Niu Zcjm(string name, Transform parent, float x, float y, ENUM_战场进程 state)
	{
		ZCJM_An_Niu b = Button<ZCJM_An_Niu>(name, parent, x, y, 10);
		b.enum_战场进程 = state;
		return b;
	}

	/// <summary>
	/// Returns the AudioSource, but the same object also gets a Yin_Xiao_Kong_Zhi with bool_连续监测
	/// switched on.
	/// </summary>
	static AudioSource Sound(string name, Transform parent = null)
	{
		GameObject g = Obj(name, parent);
		AudioSource a = g.AddComponent<AudioSource>();
		g.AddComponent<Yin_Xiao_Kong_Zhi>().bool_连续监测 = true;
		return a;
	}

	/// <summary>
	/// Scene 0 holds a single object, and its Chu_Qi_Dong script does the rest.
	/// </summary>
	public static void Qi_Dong()
	{
		Obj("启动").AddComponent<Chu_Qi_Dong>();
	}

	// ---- 主界面 ----

	static List<Transform> yesRoots, noRoots;

	/// <summary>
	/// The title sits at (4, 3.5) and the back button at (4, -3.5), both 10 units deep. The back
	/// button always switches to 主选单. Its label can differ: the low-quality notice uses 知道了.
	/// </summary>
	static GameObject Panel(string name, string text, string back = "返回")
	{
		GameObject p = Obj(name);
		Text(name + "文字", p.transform, 4, 3.5f, 10, text);
		Zjm(back, p.transform, 4, -3.5f, 10, ENUM_主界面进程.主选单);
		return p;
	}

	/// <summary>
	/// The yes and no buttons each hang under their own root at z 10, offset 2 units right or left.
	/// Each root is appended to the static lists, which become the camera's trans_是键根轴_sz and
	/// trans_否键根轴_sz. For that reason Confirm must only run after Zhu_Jie_Mian has reset the lists.
	/// </summary>
	static GameObject Confirm(string name, string text, ENUM_主界面进程 yes, ENUM_主界面进程 no)
	{
		GameObject p = Obj(name);
		Text(name + "文字", p.transform, 2, 1, 10, text);
		Transform y = Obj("是键根轴", p.transform, 0, 0, 10).transform, n = Obj("否键根轴", p.transform, 0, 0, 10).transform;
		yesRoots.Add(y);
		noRoots.Add(n);
		Zjm("确定", y, 2, 0.8f, 0, yes);
		Zjm("取消", n, -2, 0.8f, 0, no);
		return p;
	}

	/// <summary>
	/// Row i of the stars is named after stats[i]. Rows 0 to 4 are handed to the 杀伤, 装甲, 速度, 操控 and
	/// 载弹 star arrays in this order.
	/// </summary>
	static readonly string[] stats = { "杀伤", "装甲", "速度", "操控", "载弹" };
	// Per tank of ENUM_所选坦克 after 不可用: price, then the five stats.
	static readonly int[,] cards = {
		{ 0, 5, 5, 1, 2, 3 }, { 300, 5, 4, 2, 3, 3 }, { 500, 5, 5, 1, 1, 2 }, { 80, 3, 3, 3, 3, 4 }, { 200, 4, 4, 3, 2, 3 },
		{ 60, 1, 1, 3, 4, 5 }, { 150, 4, 3, 2, 3, 3 }, { 120, 3, 3, 4, 4, 4 }, { 400, 5, 3, 1, 2, 2 }, { 180, 3, 3, 4, 4, 5 } };

	public static void Zhu_Jie_Mian()
	{
		// The lists are static and Confirm appends to them. Without a reset, every reload of this
		// scene would add more roots to the previous ones.
		yesRoots = new List<Transform>();
		noRoots = new List<Transform>();
		GameObject camera = Obj("主摄像机");
		camera.AddComponent<Camera>();
		ZJM_Camera zc = camera.AddComponent<ZJM_Camera>();

		ZJM_Guan_Li_Qi m = Obj("主界面管理器").AddComponent<ZJM_Guan_Li_Qi>();
		m.audio_按钮声音 = Sound("按钮声音");
		Sound("背景音乐");
		m.game_主界面地形 = Pic("主界面地形", null, 0, -3, 30);
		m.game_主界面地形.AddComponent<Zhuan_Dong>().v3 = new Vector3(0, 3, 0);
		Shi_Yan sy = Pic("试验", null, 0, -3, 30).AddComponent<Shi_Yan>();
		sy.tex1 = new Texture { name = "试验图1" };
		sy.tex2 = new Texture { name = "试验图2" };

		// Creates the main menu root and stores it in the manager in one step. The six buttons
		// below step down by 1.2 from y 3.5, so they land at 3.5, 2.3, 1.1, -0.1, -1.3 and -2.5.
		Transform z = (m.game_主选单 = Obj("主选单")).transform;
		Zjm("开始游戏", z, -6, 3.5f, 10, ENUM_主界面进程.战车选择);
		Zjm("设置", z, -6, 2.3f, 10, ENUM_主界面进程.设置);
		Zjm("帮助", z, -6, 1.1f, 10, ENUM_主界面进程.帮助);
		Zjm("关于", z, -6, -0.1f, 10, ENUM_主界面进程.关于);
		Zjm("排行榜", z, -6, -1.3f, 10, ENUM_主界面进程.排行榜);
		Zjm("更多游戏", z, -6, -2.5f, 10, ENUM_主界面进程.网页开启确认面板);
		// The quit button is placed relative to a root that the camera script holds, at (-1.5,
		// -0.6) from wherever that root ends up.
		zc.trans_主界_退出坐标 = Obj("退出坐标", z, 0, 0, 10).transform;
		Zjm("退出游戏", zc.trans_主界_退出坐标, -1.5f, -0.6f, 0, ENUM_主界面进程.退出游戏弹网页确认面板);

		m.game_设置面板 = Panel("设置面板", "设置");
		string[] ticks = { "声音", "重力感应", "画质" };
		// Row i sits at y 2.3 - 1.2i, that is 2.3, 1.1 and -0.1. The index is cast to ENUM_勾选器, so
		// the box named ticks[i] gets the enum's value i. Its check mark is a child text placed
		// 1.6 units to the right.
		for (int i = 0; i < 3; i++)
		{
			Gou_Xuan_Qi q = Button<Gou_Xuan_Qi>(ticks[i], m.game_设置面板.transform, 3, 2.3f - 1.2f * i, 10);
			q.enum_勾选器 = (ENUM_勾选器)i;
			q.game_对勾 = Text("对勾", q.transform, 1.6f, 0, 0, "√").gameObject;
		}
		m.game_帮助面板 = Panel("帮助面板", "方向键驾驶，空格开炮，击毁全部敌军即可过关。");
		m.game_关于面板 = Panel("关于面板", "坦克大战");
		m.game_排行榜界面 = Panel("排行榜界面", "排行榜");
		Pai_Hang_Bang ph = m.game_排行榜界面.AddComponent<Pai_Hang_Bang>();
		// The arrays have int_排名数量 - 1 entries, which is 5 when that value is 6. This matches
		// ranks 1 to 5, the ones Quan_Ju saves; slot 0 is never saved. Row i lies at y 2.3 - i,
		// with the level name at x 2.5 and the score at x 6.
		ph.text_战场名_sz = new TextMesh[Quan_Ju.int_排名数量 - 1];
		ph.text_积分_sz = new TextMesh[Quan_Ju.int_排名数量 - 1];
		for (int i = 0; i < ph.text_战场名_sz.Length; i++)
		{
			ph.text_战场名_sz[i] = Text("战场名" + (i + 1), m.game_排行榜界面.transform, 2.5f, 2.3f - i, 10, "");
			ph.text_积分_sz[i] = Text("积分" + (i + 1), m.game_排行榜界面.transform, 6, 2.3f - i, 10, "");
		}
		m.game_低画质提示面板 = Panel("低画质提示面板", "屏幕较小，已改用简单画质", "知道了");

		m.game_网页开启确认面板 = Confirm("网页开启确认面板", "前往更多游戏？", ENUM_主界面进程.更多游戏, ENUM_主界面进程.主选单);
		m.game_退出游戏弹网页确认面板 = Confirm("退出游戏弹网页确认面板", "退出前看看更多游戏？", ENUM_主界面进程.弹网页后退出游戏, ENUM_主界面进程.确定退出游戏);
		m.game_购买提示面板 = Confirm("购买提示面板", "金币不足，是否购买？", ENUM_主界面进程.确定购买, ENUM_主界面进程.关闭购买提示);
		// Confirm creates the yes root before the no root. Entry 0 is therefore taken as the 确定
		// button and entry 1 as 取消.
		ZJM_An_Niu[] buy = m.game_购买提示面板.transform.GetComponentsInChildren<ZJM_An_Niu>();
		m.zjman_购买提示面板_确定按钮 = buy[0];
		m.zjman_购买提示面板_取消按钮 = buy[1];
		// The prompt text is the first object Confirm creates under the panel, before either
		// button root.
		m.text_购买提示面板_文字 = m.game_购买提示面板.transform.GetComponentsInChildren<TextMesh>()[0];
		m.game_退出游戏确认面板 = Obj("退出游戏确认面板");

		// Tank selection. The models stand outside the screen's hierarchy, so that only the chosen one shows.
		GameObject xc = m.game_战车选择界面 = Obj("战车选择界面");
		Xuan_Che_Jie_Mian xj = xc.AddComponent<Xuan_Che_Jie_Mian>();
		xj.texture_灰色选车卡 = new Texture { name = "灰色选车卡" };
		xj.texture_高亮选车卡 = new Texture { name = "高亮选车卡" };
		// The card row sits at z 12, behind the z-10 plane that holds the buttons and the text.
		xj.trans_选车卡父级 = Obj("选车卡行", xc.transform, 0, 0.5f, 12).transform;
		// The stand is a root of its own, not a child of the selection screen. Hiding or showing
		// the screen therefore leaves the models alone.
		Transform stand = Obj("坦克展台", null, 0, -2, 7).transform;
		xj.xck_选车卡_sz = new Xuan_Che_Ka[cards.GetLength(0)];
		for (int i = 0; i < xj.xck_选车卡_sz.Length; i++)
		{
			ENUM_所选坦克 tank = (ENUM_所选坦克)(i + 1);
			// The cards are spaced 3 units apart along x under the row root: card 0 at 0, card 1
			// at 3, and so on up to card 9 at 27.
			Xuan_Che_Ka k = xj.xck_选车卡_sz[i] = Pic("选车卡" + tank, xj.trans_选车卡父级, 3 * i, 0, 0).AddComponent<Xuan_Che_Ka>();
			k.enum_所选坦克 = tank;
			// Only the first card starts out available.
			k.bool_可用 = i == 0;
			k.int_价格 = cards[i, 0];
			k.int_杀伤 = cards[i, 1]; k.int_装甲 = cards[i, 2]; k.int_速度 = cards[i, 3]; k.int_操控 = cards[i, 4]; k.int_载弹 = cards[i, 5];
			k.text_标价 = Text("标价", k.transform, 0, -1.3f, 0, "");
			k.game_锁 = Text("锁", k.transform, 0, 0.3f, 0, "锁").gameObject;
			// Each model is named after its tank and spins at a speed of 30. All models start
			// inactive.
			k.game_坦克模型 = Pic(tank.ToString(), stand, 0, 0, 0);
			k.game_坦克模型.AddComponent<Zhi_Zhuan>().float_转速 = 30;
			k.game_坦克模型.active = false;
		}
		// Star j of stat row i sits at x 2.5 + 0.6j and y 2.4 - 1.2i under the parameter root. For
		// example, 装甲星3 (i 1, j 2) lands at (3.7, 1.2).
		Transform[][] stars = new Transform[5][];
		zc.trans_选车_参数坐标 = Obj("参数坐标", xc.transform, 0, 0, 10).transform;
		for (int i = 0; i < 5; i++)
		{
			stars[i] = new Transform[5];
			for (int j = 0; j < 5; j++) stars[i][j] = Text(stats[i] + "星" + (j + 1), zc.trans_选车_参数坐标, 2.5f + 0.6f * j, 2.4f - 1.2f * i, 0, "★").transform;
		}
		xj.trans_杀伤星_sz = stars[0]; xj.trans_装甲星_sz = stars[1]; xj.trans_速度星_sz = stars[2]; xj.trans_操控星_sz = stars[3]; xj.trans_载弹星_sz = stars[4];
		zc.trans_选车_钱数坐标 = Obj("钱数坐标", xc.transform, 0, 0, 10).transform;
		xj.text_金币数 = Text("金币数", zc.trans_选车_钱数坐标, 1.5f, -0.6f, 0, "");
		zc.trans_选车_返回坐标 = Obj("返回坐标", xc.transform, 0, 0, 10).transform;
		Zjm("返回", zc.trans_选车_返回坐标, -1.5f, -0.6f, 0, ENUM_主界面进程.主选单);
		zc.trans_选车_左翻坐标 = Obj("左翻坐标", xc.transform, 0, 0, 10).transform;
		zc.trans_选车_右翻坐标 = Obj("右翻坐标", xc.transform, 0, 0, 10).transform;
		// Both paging buttons hang under roots that the camera script positions. Step -1 pages
		// back and step 1 pages forward on the selection screen.
		Page(zc.trans_选车_左翻坐标, "左翻", 1.5f, 0.6f, xc, -1);
		Page(zc.trans_选车_右翻坐标, "右翻", -1.5f, 0.6f, xc, 1);
		// The two buttons share the spot (0, -4.5, 10).
		xj.game_进入战场按钮 = Zjm("选定战车", xc.transform, 0, -4.5f, 10, ENUM_主界面进程.战场选择).gameObject;
		xj.game_购买战车按钮 = Zjm("购买战车", xc.transform, 0, -4.5f, 10, ENUM_主界面进程.购买提示).gameObject;

		GameObject xg = m.game_战场选择界面 = Obj("战场选择界面");
		Xuan_Guan_Jie_Mian g = xg.AddComponent<Xuan_Guan_Jie_Mian>();
		g.game_背景图_sz = new[] { Pic("背景图1", xg.transform, 0, 0, 14), Pic("背景图2", xg.transform, 0, 0, 14) };
		g.game_关卡图_sz = new GameObject[Quan_Ju.int_关卡数];
		// The game creates one picture per level, and all of them sit at the same point at z 12.
		for (int i = 0; i < g.game_关卡图_sz.Length; i++) g.game_关卡图_sz[i] = Pic("关卡图" + (i + 1), xg.transform, 0, 0.5f, 12);
		g.text_关卡号 = Text("关卡号", xg.transform, 0, 3.5f, 10, "");
		g.game_进入战场按钮 = Zjm("进入战场", xg.transform, 0, -4.5f, 10, ENUM_主界面进程.进入关卡).gameObject;
		g.game_未解锁提示 = Text("未解锁提示", xg.transform, 0, -3.3f, 10, "未解锁").gameObject;
		// Unlike the buttons on the tank screen, these paging buttons hang directly under the
		// level screen at z 10.
		Page(xg.transform, "左翻", -7, -4.5f, xg, -1, 10);
		Page(xg.transform, "右翻", 7, -4.5f, xg, 1, 10);
		zc.trans_选关_返回坐标 = Obj("返回坐标", xg.transform, 0, 0, 10).transform;
		Zjm("返回", zc.trans_选关_返回坐标, -1.5f, -0.6f, 0, ENUM_主界面进程.战车选择);

		// The copy runs after all three Confirm calls, so both arrays list the web-page, the quit
		// and the purchase panels' roots in that order.
		zc.trans_是键根轴_sz = yesRoots.ToArray();
		zc.trans_否键根轴_sz = noRoots.ToArray();

		// The logo plays once: its sound prompt, backdrop and frames are its children, nearer the camera.
		GameObject logo = Obj("Logo");
		Logo_GLQ lg = logo.AddComponent<Logo_GLQ>();
		logo.AddComponent<AudioSource>();
		logo.AddComponent<Yin_Xiao_Kong_Zhi>();
		lg.game_声音开启选项 = Obj("声音开启选项", logo.transform);
		Text("声音提示", lg.game_声音开启选项.transform, 0, 1, 5, "是否开启声音？");
		// The first button gets bool_开启声音 set to true, while the second keeps the field's default
		// value.
		Button<SF_Sheng_Yin>("开启声音", lg.game_声音开启选项.transform, -1.2f, -0.5f, 5).bool_开启声音 = true;
		Button<SF_Sheng_Yin>("关闭声音", lg.game_声音开启选项.transform, 1.2f, -0.5f, 5);
		// Shrinks both sound buttons' colliders to 1.6 × 0.6 × 0.1 after Button has given them its
		// default size.
		foreach (BoxCollider b in lg.game_声音开启选项.transform.GetComponentsInChildren<BoxCollider>()) b.size = new Vector3(1.6f, 0.6f, 0.1f);
		// The backdrop sits at z 4.5 and the four frames at z 4, so the frames lie just in front
		// of it. All of them start hidden.
		lg.game_滚动背板 = Pic("滚动背板", logo.transform, 0, 0, 4.5f);
		lg.game_滚动背板.active = false;
		lg.game_滚动_sz = new GameObject[4];
		for (int i = 0; i < 4; i++) (lg.game_滚动_sz[i] = Pic("Logo帧" + (i + 1), logo.transform, 0, 0, 4)).active = false;
	}

	/// <summary>
	/// The default z is 0 because most paging buttons hang under a root that already sits at z 10.
	/// </summary>
	static void Page(Transform parent, string name, float x, float y, GameObject target, int step, float z = 0)
	{
		Fan_Yei_An_Niu f = Button<Fan_Yei_An_Niu>(name, parent, x, y, z);
		f.game_目标物体 = target;
		f.int_翻页值 = step;
	}

	// ---- 战场 ----

	static GameObject Prefab(GameObject root)
	{
		// Hands the root to Engine.Prefab and returns the same object, so the call can be chained.
		Engine.Prefab(root);
		return root;
	}

	/// <summary>
	/// The box centre is raised by half its height, so the box rests on the object's origin instead
	/// of straddling it. For a height of 2, the centre y is 1 and the box spans 0 to 2.
	/// </summary>
	static BoxCollider Box(GameObject g, float x, float y, float z)
	{
		BoxCollider b = g.AddComponent<BoxCollider>();
		b.size = new Vector3(x, y, z);
		b.center = new Vector3(0, y / 2, 0);
		return b;
	}

	static Transform Particles(string name, Transform parent, float seconds)
	{
		GameObject g = Obj(name, parent);
		g.AddComponent<ParticleEmitter>();
		g.AddComponent<Yan_Shi>().float_延时时间 = seconds;
		return g.transform;
	}

	/// <summary>
	/// Pieces are spread 1.2 apart and centred on the origin at x = 1.2i - 0.6(pieces - 1). With 2
	/// pieces they land at -0.6 and 0.6, and with 1 piece at 0. Each piece gets a rigidbody and a
	/// 1.2 × 2 × 2 box.
	/// </summary>
	static Transform Wreck(string name, int pieces)
	{
		GameObject w = Obj(name);
		w.AddComponent<Fei_Xu>();
		for (int i = 0; i < pieces; i++)
		{
			GameObject p = Obj("残骸", w.transform, 1.2f * i - 0.6f * (pieces - 1), 0, 0);
			p.AddComponent<Rigidbody>();
			Box(p, 1.2f, 2, 2);
		}
		return Prefab(w).transform;
	}

	/// <summary>
	/// This is the battle version of Panel. It sits under the HUD and has only a title at (0, 3,
	/// 10), with no back button.
	/// </summary>
	static GameObject Panel(Transform hud, string name, string text)
	{
		GameObject p = Obj(name, hud);
		Text(name + "文字", p.transform, 0, 3, 10, text);
		return p;
	}

	/// <summary>A battle: the field prefabs, the player's tank, enemy tanks, and the camera holding the HUD and
	/// panels. The HUD is built at 10 units and scaled to 2, so that the world does not cover it.</summary>
	public static void Zhan_Chang()
	{
		Zhan_Chang_Guan_Li m = Obj("战场管理器").AddComponent<Zhan_Chang_Guan_Li>();
		m.audio_界面音效 = Sound("界面音效");
		m.trans_复杂场地 = Obj("复杂场地").transform;
		Pic("地面", m.trans_复杂场地, 0, 0, 0);
		Pic("树林", m.trans_复杂场地, 20, 0, 40);
		m.trans_简单场地 = Obj("简单场地").transform;
		Pic("地面", m.trans_简单场地, 0, 0, 0);
		// The array starts empty.
		m.trans_敌方坦克_sz = new Transform[0];
		m.trans_敌方复活锚点_sz = new Transform[4];
		// The anchors take x -45 for even i and 45 for odd i, and z 60 for the first two and -40
		// for the last two. This gives (-45, 60), (45, 60), (-45, -40) and (45, -40).
		for (int i = 0; i < 4; i++) m.trans_敌方复活锚点_sz[i] = Obj("复活锚点" + (i + 1), null, i % 2 == 0 ? -45 : 45, 0, i < 2 ? 60 : -40).transform;

		Transform explosion = Obj("爆炸").transform;
		Bao_Zha_Huo_Hua bz = Pic("火光", explosion, 0, 0, 0).AddComponent<Bao_Zha_Huo_Hua>();
		bz.light_灯光 = Obj("爆炸灯光", bz.transform).AddComponent<Light>();
		// The light curve rises from 0 to 8 at time 3, then falls back to 0 at time 24.
		bz.ani_灯光曲线 = new AnimationCurve(new Keyframe(0, 0), new Keyframe(3, 8), new Keyframe(24, 0));
		bz.trans_烟雾粒子 = Particles("烟雾粒子", bz.transform, 0.5f);
		bz.trans_火星粒子 = Particles("火星粒子", bz.transform, 0.3f);
		Pao_Dan shell = Obj("炮弹").AddComponent<Pao_Dan>();
		shell.float_推进力 = 60;
		shell.int_攻击力 = 10;
		shell.tran_爆炸 = explosion;
		shell.trans_穿甲火花 = Prefab(Particles("穿甲火花", null, 0.1f).gameObject).transform;
		shell.trans_简单火花 = Prefab(Particles("简单火花", null, 0.1f).gameObject).transform;
		// A small trigger sphere with radius 0.3 lets the shell register contacts through
		// OnTriggerEnter.
		SphereCollider sc = shell.gameObject.AddComponent<SphereCollider>();
		sc.radius = 0.3f;
		sc.isTrigger = true;
		shell.gameObject.AddComponent<Light>();
		// The field roots, the explosion and the shell become prefabs only after all their parts
		// have been added.
		foreach (Transform t in new[] { m.trans_复杂场地, m.trans_简单场地, explosion, shell.transform }) Prefab(t.gameObject);

		WF_Tan_Ke wf = Obj("我方坦克").AddComponent<WF_Tan_Ke>();
		Box(wf.gameObject, 3, 2, 5);
		wf.trans_炮口 = Obj("炮口", wf.transform, 0, 1.2f, 3.2f).transform;
		wf.pd_炮弹 = shell;
		wf.game_坦克模型_sz = new GameObject[cards.GetLength(0)];
		// The models are named after the values from i + 1 onwards. This matches the name test
		// WF_Tan_Ke.Start uses to activate the chosen model.
		for (int i = 0; i < wf.game_坦克模型_sz.Length; i++) wf.game_坦克模型_sz[i] = Pic(((ENUM_所选坦克)(i + 1)).ToString(), wf.transform, 0, 0, 0);

		// One normal wreck template and one simple wreck template are shared by all enemies.
		Transform wreck = Wreck("坦克废墟", 2), simpleWreck = Wreck("简单废墟", 1);
		Vector3[] at = { new Vector3(0, 0, 25), new Vector3(40, 0, 50), new Vector3(-40, 0, 70) };
		for (int i = 0; i < at.Length; i++)
		{
			DF_Tan_Ke df = Obj("敌方坦克" + (i + 1), null, at[i].x, at[i].y, at[i].z).AddComponent<DF_Tan_Ke>();
			// The player starts at the origin facing +z. Turning the enemies by 180 degrees makes
			// them face back toward the player.
			df.transform.eulerAngles = new Vector3(0, 180, 0);
			Box(df.gameObject, 3, 2, 5);
			df.gameObject.AddComponent<Rigidbody>().drag = 2;
			df.trans_炮塔 = Obj("炮塔", df.transform, 0, 1.5f, 0).transform;
			// The body, the turret and the barrel each add 180 degrees of yaw, 540 in total, which
			// equals 180. As a result the muzzle, 4 units along the barrel, ends up 4 units toward
			// world -z from the turret.
			df.trans_炮塔.localEulerAngles = new Vector3(0, 180, 0);
			df.trans_炮管 = Obj("炮管", df.trans_炮塔).transform;
			df.trans_炮管.localEulerAngles = new Vector3(0, 180, 0);
			df.trans_炮口 = Obj("炮口", df.trans_炮管, 0, 0, 4).transform;
			df.trans_巡逻锚点 = Obj("巡逻锚点", df.transform).transform;
			df.pd_炮弹 = shell;
			df.trans_坦克废墟 = wreck;
			df.trans_简单废墟 = simpleWreck;
		}

		// The starting point (0, 6, -12) equals She_Xian_Ji's default follow offset from a tank at
		// the origin.
		She_Xian_Ji sx = Obj("主摄像机", null, 0, 6, -12).AddComponent<She_Xian_Ji>();
		sx.gameObject.AddComponent<Camera>();
		Transform hud = Obj("界面", sx.transform).transform;
		// At a scale of 0.2, a HUD item at local (-8, 5, 10), such as 钱数, ends up at (-1.6, 1, 2)
		// in camera space.
		hud.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		sx.text_钱数 = Text("钱数", hud, -8, 5, 10, "");
		sx.text_歼敌数 = Text("歼敌数", hud, -4, 5, 10, "");
		sx.trans_扣血指示条 = Pic("扣血指示条", hud, 4, 5, 10).transform;
		// The bar's x scale starts at 0, meaning no HP has been lost yet.
		sx.trans_扣血指示条.localScale = new Vector3(0, 0.3f, 1);
		sx.game_暂停按钮 = Zcjm("暂停", hud, 8, 4.8f, ENUM_战场进程.打开暂停面板).gameObject;
		foreach (string name in new[] { "返回主界面提示面板", "切出式暂停面板" })
		{
			GameObject p = Panel(hud, name, "游戏暂停");
			Zcjm("继续游戏", p.transform, -3, -1, ENUM_战场进程.进入游戏中);
			Zcjm("返回主菜单", p.transform, 3, -1, ENUM_战场进程.返回主菜单);
			// The loop builds the same panel twice. The first copy fills 返回主界面提示面板 and the second
			// fills 切出式暂停面板.
			if (sx.game_返回主界面提示面板 == null) sx.game_返回主界面提示面板 = p; else sx.game_切出式暂停面板 = p;
		}
		sx.game_失败面板 = Panel(hud, "失败面板", "战斗失败");
		sx.text_战败积分 = Text("战败积分", sx.game_失败面板.transform, 0, 1.5f, 10, "");
		Zcjm("再挑战", sx.game_失败面板.transform, -3, -1, ENUM_战场进程.再挑战);
		sx.zcjman_失败面板确认按钮 = Zcjm("失败确认", sx.game_失败面板.transform, 3, -1, ENUM_战场进程.返回主菜单);
		// The label sits 0.1 in front of its button along the camera axis.
		sx.text_失败面板_确认按钮文字 = Text("确认文字", sx.zcjman_失败面板确认按钮.transform, 0, 0, -0.1f, "确定");
		sx.game_胜利面板 = Panel(hud, "胜利面板", "战斗胜利");
		sx.text_积分 = Text("胜利积分", sx.game_胜利面板.transform, 0, 1.5f, 10, "");
		Zcjm("胜利确定", sx.game_胜利面板.transform, 0, -1, ENUM_战场进程.确定胜利);
		sx.game_复活面板 = Obj("复活面板", hud);
		sx.text_复活面板文字 = Text("复活面板文字", sx.game_复活面板.transform, 0, 2, 10, "花费2元，立即满血复活？");
		sx.zcjman_复活面板确认按钮 = Zcjm("复活确认", sx.game_复活面板.transform, -3, -1, ENUM_战场进程.确定复活);
		Zcjm("复活取消", sx.game_复活面板.transform, 3, -1, ENUM_战场进程.返回主菜单);
		sx.game_激活面板 = Panel(hud, "激活面板", "激活正式版，继续作战？");
		sx.zcjman_激活面板确认按钮 = Zcjm("激活确认", sx.game_激活面板.transform, -3, -1, ENUM_战场进程.确认激活);
		sx.text_激活面板确认文字 = Text("激活文字", sx.zcjman_激活面板确认按钮.transform, 0, 0, -0.1f, "激活");
		Zcjm("激活取消", sx.game_激活面板.transform, 3, -1, ENUM_战场进程.返回主菜单);
	}
}
