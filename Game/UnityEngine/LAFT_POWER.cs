/*
 * Declares three power levels, LOW through HIGH, valued 0 to 2.
 */
using UnityEngine;

namespace UnityEngine
{
	public enum LAFT_POWER
	{
		LOW = 0,
		MEDIUM,
		HIGH,
	}
}
