using UnityEngine;

/// <summary>
/// Turns horizontal drags inside its rect into a value between 0 and maxValue: currentValue is the item reached, smoothValue eases towards it.
/// </summary>
public class SwipeControl1 : MonoBehaviour
{
	/// <summary>
	/// This finds the instance in the scene on first use and caches it.
	/// </summary>
	public static SwipeControl1 SharedInstance
	{
		get
		{
			if (SwipeControl1._instance == null)
			{
				SwipeControl1._instance = (UnityEngine.Object.FindObjectOfType(typeof(SwipeControl1)) as SwipeControl1);
			}
			return SwipeControl1._instance;
		}
	}

	private static SwipeControl1 _instance = null;

	/// <summary>
	/// Sets the screen rect in which drags count.
	/// </summary>
	public void SetMouseRect(Rect rect)
	{
	}

	/// <summary>
	/// Starts from startValue once the other settings are in place (the caller sets skipAutoSetup
	/// and calls this itself).
	/// </summary>
	public void Setup()
	{
	}

	public bool skipAutoSetup;

	public bool clickEdgeToSwitch;

	public float maxValue;

	public float currentValue;

	public float startValue;

	/// <summary>
	/// The drag width, in pixels, that moves the value by one.
	/// </summary>
	public float partWidth;

	public float smoothValue;
}
