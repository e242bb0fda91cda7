/*
 * Shows the coin only while the default clip's normalized time is past 0.336 and not past 0.769.
 * Start hides it.
 */
using UnityEngine;

public class Toss_Coin : MonoBehaviour
{
	private void Start()
	{
		base.transform.GetComponent<Renderer>().enabled = false;
	}

	private void Update()
	{
		if (base.GetComponent<Animation>()[base.GetComponent<Animation>().clip.name].normalizedTime > 0.336f)
		{
			base.transform.GetComponent<Renderer>().enabled = true;
		}
		if (base.GetComponent<Animation>()[base.GetComponent<Animation>().clip.name].normalizedTime > 0.769f)
		{
			base.transform.GetComponent<Renderer>().enabled = false;
		}
	}
}
