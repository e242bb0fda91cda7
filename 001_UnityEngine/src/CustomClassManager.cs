using UnityEngine;

/// <summary>
/// Hands out the CustomCode runner that UpdateTimeFromServer uses.
/// </summary>
public class CustomClassManager
{
	public static CustomCode GetCustomCodeInstance()
	{
		return null;
	}
}
