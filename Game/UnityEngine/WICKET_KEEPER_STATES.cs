/*
 * Declares wicket keeper states valued from IDLE at 0 through CATCH_JUMP at 12.
 */
using UnityEngine;

namespace UnityEngine
{
	public enum WICKET_KEEPER_STATES
	{
		IDLE = 0,
		CATCH_RIGHT,
		CATCH_LEFT,
		DIVE_RIGHT,
		DIVE_LEFT,
		STUMP_RIGHT,
		STUMP_LEFT,
		PICK_THROWBALL,
		GET_READY,
		APPEAL,
		SIT_TO_STAND,
		RUN_TOWARDS_STUMP,
		CATCH_JUMP,
	}
}
