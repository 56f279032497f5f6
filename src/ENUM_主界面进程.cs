/*
 * Main menu states that ZJM_Guan_Li_Qi acts on in LateUpdate; 切换完毕 has no case there, so it does
 * nothing.
 */
using UnityEngine;

public enum ENUM_主界面进程
{
	切换完毕, 
	标题画面,
	主选单, 
	设置,
	帮助, 
	关于,
	更多游戏, 
	退出游戏,
	战车选择, 
	战场选择, 
	购买提示,
	进入关卡, 
	确定退出游戏,
	关闭购买提示, 
	排行榜, 
	确定购买,
	购买中, 
	网页开启确认面板, 
	退出游戏弹网页确认面板, 
	弹网页后退出游戏, 
	低画质提示, 
}
