/*
 * Three checkbox kinds, with default enum values 0, 1 and 2 in declaration order.
 */
using UnityEngine;

public enum ENUM_勾选器
{
	声音勾选,
	重力勾选,
	画质勾选,
}
