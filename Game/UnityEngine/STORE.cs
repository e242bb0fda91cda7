/*
 * Declares seven store items, valued 0 to 6 in listed order.
 */
using UnityEngine;


namespace UnityEngine
{
	public enum STORE
	{
		SPRING_BAT = 0,
		VAMPIRE_BATSMAN,
		BAT_MAD_UMPIRE,
		JUMP_TO_SEMIFINAL,
		FIRE_BALL,
		SPEED_BALL,
		BALL_MAD_UMPIRE,
	}
}
