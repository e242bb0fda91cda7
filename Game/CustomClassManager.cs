using UnityEngine;

/// <summary>
/// Hands out the CustomCode runner that UpdateTimeFromServer uses.
/// </summary>
public class CustomClassManager
{
	/// <summary>
	/// A runner of the "Custom" script, which it runs at once: its answer gives the server's date.
	/// </summary>
	public static CustomCode GetCustomCodeInstance()
	{
		return new CustomCode(GameManager.sp, "Custom", new CustomCodeResponse());
	}
}
