/*
 * Turns the player toward a joystick's direction when the touch force passes a threshold and
 * copies the rotation to an indicator found by name. Awake caches the transform and Start finds
 * the indicator, and Update needs both.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class UMJDemo_PlayerController : MonoBehaviour {

	#region
	public UMJDemo_Joystick RotateJoystick;
	#endregion

	#region
	private Transform PlayerTransform;
	#endregion

	#region
	public float RotateSpeed = 15f;
	public float MinTForceToRotate = 10f;
	public bool FPSCamera;
	#endregion

	#region
	private Transform SwipeIndicator;
	#endregion

	#region
	void Awake () 
	{
		PlayerTransform = transform;
	}
	void Start ()
	{
		SwipeIndicator = GameObject.Find("Swipe_Direction_Indicator").transform;
	}
	void Update ()
	{
		// Force must strictly exceed the threshold, so at exactly 10 the player does not turn.
		if (RotateJoystick.JSK_TouchForce > MinTForceToRotate) 
		{
			PlayerRotation (RotateJoystick.JSK_Direction.y, RotateJoystick.JSK_Direction.x, RotateJoystick.JSK_TouchForce);
		}
		Debug.Log(""+SwipeIndicator.rotation);
	}
	#endregion

	#region
	private void PlayerRotation(float RotateFactor_Y, float RotateFactor_X, float RotateStrength)
	{
		// Joystick (x, y) maps to (-y, 0, x), so a push of (1, 0) faces world +Z.
		Vector3 NewDirection = new Vector3 (-RotateFactor_Y, 0f, RotateFactor_X);
		Quaternion TargetLook = Quaternion.LookRotation (NewDirection, Vector3.up);

		// With speed 15, force 20 and a 0.02 s frame, t = 0.15 × 20 × 0.02 = 0.06, closing 6% of
		// the gap.
		Quaternion CalulatedRoatation = Quaternion.Lerp (PlayerTransform.rotation, TargetLook, RotateSpeed / 100 * RotateStrength * Time.deltaTime);

		// With FPSCamera set the player keeps its rotation, and the indicator copies it unchanged.
		if(!FPSCamera)
		PlayerTransform.rotation = CalulatedRoatation;

		SwipeIndicator.rotation = PlayerTransform.rotation;

	}
	#endregion
}
