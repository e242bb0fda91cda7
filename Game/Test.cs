/*
 * Keeps inspector references and a time value, while Start and Update do nothing.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public Transform Ball;

	private Vector3 relativePosition;

	public Transform TempObject;

	public Transform Swipe;

	public float time;
}
