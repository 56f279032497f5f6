/*
 * Tank types with 不可用 at 0; ZJM_Guan_Li_Qi maps four of them to billing point IDs.
 */
using UnityEngine;

public enum ENUM_所选坦克
{
	不可用, 
	象式,
	虎式,
	鼠,
	IV号,
	IS_3,
	T_26,
	T_29,
	T_34,
	KV_2,
	M4A3,
}
