/*
 * Each frame, Update sends ballToThrow along a sine-raised lerp toward target and turns this
 * object to face the ball. A physics throw is also present: ballThrow aims at player and sets the
 * rigidbody velocity once.
 */
using UnityEngine;

public class ThrowBall : MonoBehaviour
{
	private void Update()
	{
		this.throwBall();
	}

	private void throwBall()
	{
		this.LobTrajectory(this.ballToThrow.transform, this.target);
	}

	private void ballThrow()
	{
		if (!this.ballCounter)
		{
			this.ball = this.ballToThrow;
			// ElevationAngle and BallisticVel read this.ball, so it must be assigned first.
			float elevation = this.ElevationAngle(this.player);
			float aimAngle = elevation + 15f;
			// The launch angle is 15° above the line to the player, kept between 10° and 85°.
			aimAngle = Mathf.Clamp(aimAngle, 10f, 85f);
			this.ball.GetComponent<Rigidbody>().velocity = this.BallisticVel(this.player, aimAngle);
			this.ballCounter = true;
		}
	}

	private Vector3 BallisticVel(Transform target, float angle)
	{
		Vector3 toTarget = target.position - this.ball.transform.position;
		float height = toTarget.y;
		toTarget.y = 0f;
		float distance = toTarget.magnitude;
		float radians = angle * Mathf.Deg2Rad;
		toTarget.y = distance * Mathf.Tan(radians);
		distance += height / Mathf.Tan(radians);
		// With a 45° launch, 10 units of flat distance, no height difference and gravity 9.81, the
		// speed is sqrt(98.1), about 9.9.
		float launchSpeed = Mathf.Sqrt(distance * Physics.gravity.magnitude / Mathf.Sin(2f * radians));
		return launchSpeed * toTarget.normalized;
	}

	private float ElevationAngle(Transform target)
	{
		Vector3 toTarget = target.position - this.ball.transform.position;
		Vector3 horizontal = new Vector3(toTarget.x, 0f, toTarget.z);
		// The angle is measured against the flat projection, and the sign is set by whether the
		// target is below.
		float angle = Vector3.Angle(toTarget, horizontal);
		if (toTarget.y < 0f)
		{
			angle = -angle;
		}
		return angle;
	}

	public void LobTrajectory(Transform objectTrans, Transform target)
	{
		Quaternion targetRotation = Quaternion.LookRotation(objectTrans.position - base.transform.position);
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, targetRotation, Time.deltaTime * 4f);
		if (this.startPos == Vector3.zero)
		{
			this.startPos = objectTrans.position;
		}
		// At speed 1 the flight takes one second, after which lerpPos stays at 1 and the ball
		// follows the target's position.
		this.lerpPos = Mathf.Clamp(this.lerpPos + Time.deltaTime * this.speed, 0f, 1f);
		objectTrans.position = Vector3.Lerp(this.startPos, target.position, this.lerpPos);
		// The added height is trajectoryHeight*sin(π*lerpPos). It is 0 at both ends and peaks at
		// 10 units when lerpPos is 0.5.
		objectTrans.position = new Vector3(objectTrans.position.x, objectTrans.position.y + this.trajectoryHeight * Mathf.Sin(this.lerpPos * Mathf.PI), objectTrans.position.z);
	}

	public GameObject ballToThrow;

	public Transform player;

	private bool ballCounter;

	private GameObject ball;

	private Vector3 startPos = Vector3.zero;

	private float lerpPos;

	public Transform target;

	public float speed = 1f;

	public float trajectoryHeight = 10f;
}
