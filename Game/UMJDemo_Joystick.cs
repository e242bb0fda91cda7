using UnityEngine;

/// <summary>
/// An on-screen joystick: a touch drag gives a direction and a force, which
/// UMJDemo_PlayerController turns the player by.
/// </summary>
public class UMJDemo_Joystick : MonoBehaviour
{
	/// <summary>
	/// The drag's direction (x right, y up).
	/// </summary>
	public Vector2 JSK_Direction;

	/// <summary>
	/// How far the drag reaches from the joystick's centre, in pixels.
	/// </summary>
	public float JSK_TouchForce;

	/// <summary>
	/// Where the touch began: the joystick's centre while the finger is down.
	/// </summary>
	private Vector2 centre;

	/// <summary>
	/// A touch sets the centre where it begins; while it moves, the direction and force point from
	/// the centre to the finger. Lifting the finger drops the force to 0, and the direction is kept.
	/// </summary>
	private void Update()
	{
		if (Input.touchCount == 0)
		{
			return;
		}
		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began)
		{
			centre = touch.position;
		}
		if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
		{
			JSK_TouchForce = 0f;
			return;
		}
		Vector2 drag = touch.position - centre;
		JSK_TouchForce = drag.magnitude;
		if (JSK_TouchForce > 0f)
		{
			JSK_Direction = drag / JSK_TouchForce;
		}
	}
}
