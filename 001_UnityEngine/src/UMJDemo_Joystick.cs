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
	/// How far the drag reaches from the joystick's centre.
	/// </summary>
	public float JSK_TouchForce;
}
