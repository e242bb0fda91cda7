using UnityEngine;

public class ThrowBall : MonoBehaviour
{
	private void Update()
	{
		// The lob advances every frame it is enabled.
		this.throwBall();
	}

	private void throwBall()
	{
		this.LobTrajectory(this.ballToThrow.transform, this.target);
	}

	private void ballThrow()
	{
		// ballCounter lets a velocity be given only once.
		if (!this.ballCounter)
		{
			this.ball = this.ballToThrow;
			float num = this.ElevationAngle(this.player);
			float num2 = num + 15f;
			// Aiming 15° above the target line, clamped to 10–85°, keeps Tan and Sin(2θ) away from
			// zero.
			num2 = Mathf.Clamp(num2, 10f, 85f);
			this.ball.GetComponent<Rigidbody>().velocity = this.BallisticVel(this.player, num2);
			this.ballCounter = true;
		}
	}

	private Vector3 BallisticVel(Transform target, float angle)
	{
		Vector3 position = target.position - this.ball.transform.position;
		float y = position.y;
		position.y = 0f;
		float magnitude = position.magnitude;
		float num = angle * 0.017453292f;
		position.y = magnitude * Mathf.Tan(num);
		magnitude += y / Mathf.Tan(num);
		// This is the range formula, v = sqrt(d * g / sin 2θ), with d adjusted for the height
		// difference.
		float d = Mathf.Sqrt(magnitude * Physics.gravity.magnitude / Mathf.Sin(2f * num));
		return d * position.normalized;
	}

	private float ElevationAngle(Transform target)
	{
		Vector3 position = target.position - this.ball.transform.position;
		Vector3 to = new Vector3(position.x, 0f, position.z);
		float num = Vector3.Angle(position, to);
		// Vector3.Angle is unsigned, so the sign marks a target below.
		if (position.y < 0f)
		{
			num = -num;
		}
		return num;
	}

	public void LobTrajectory(Transform objectTrans, Transform target)
	{
		Quaternion b = Quaternion.LookRotation(objectTrans.position - base.transform.position);
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, b, Time.deltaTime * 4f);
		// Vector3.zero marks "not captured yet".
		if (this.startPos == Vector3.zero)
		{
			this.startPos = objectTrans.position;
		}
		// With speed 1 the lob takes one second. lerpPos stays at 1 afterwards.
		this.lerpPos = Mathf.Clamp(this.lerpPos + Time.deltaTime * this.speed, 0f, 1f);
		objectTrans.position = Vector3.Lerp(this.startPos, target.position, this.lerpPos);
		// sin(π·t) adds 0 at both ends and the full trajectoryHeight at t = 0.5.
		objectTrans.position = new Vector3(objectTrans.position.x, objectTrans.position.y + this.trajectoryHeight * Mathf.Sin(this.lerpPos * 3.1415927f), objectTrans.position.z);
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
