/*
 * Declares umpire decisions valued from IDLE at 0 to FREE_HIT at 11.
 */
using UnityEngine;

namespace UnityEngine
{
	public enum UMPIRE_DECISION
	{
		IDLE = 0,
		SIX,
		OUT,
		NO_BALL,
		WIDE,
		BYE,
		FOUR,
		NODDING,
		LEG_BYE,
		THIRD_UMPIRE,
		POWER_PLAY,
		FREE_HIT,
	}
}
