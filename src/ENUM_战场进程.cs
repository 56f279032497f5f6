/*
 * Battle flow states, sixteen members valued 0 to 15 in declaration order.
 */
using UnityEngine;

public enum ENUM_战场进程
{
	进入游戏中, 
	打开暂停面板, 
	失败面板, 
	切换完毕, 
	再挑战, 
	返回主菜单, 
		
	胜利面板, 
	确定胜利, 
	复活面板,
	确定复活, 
	复活中, 
	激活面板, 
	确认激活,
	激活中, 
	复活,	
	切出式暂停, 
}
