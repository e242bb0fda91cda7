/*
 * Declares tutorial steps valued from NONE at 0 through BATTING_SWIPE_CONTROL at 11; the blank
 * line does not break the numbering.
 */
using UnityEngine;

namespace UnityEngine
{
	public enum TUTORIAL
	{
		NONE = 0,
		TAP_TO_CONTINUE,

		BALL_CURSOR,
		BOWLING_SPEED,
		BOWLING_DIRECTION,
		BOWLING_SIDE_CHANGE,
		FIELD_POSITION_LEFT,
		FIELD_POSITION_RIGHT,
		BATTING_LEFT_ARROW,
		BATTING_RIGHT_ARROW,
		BATTING_LOFT,
		BATTING_SWIPE_CONTROL,
	}
}
