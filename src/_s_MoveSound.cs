/*
 * Plays rolling and wall-hit sounds for a sphere from trigger contacts. While touching ground, it
 * sends a level based on the sphere's speed to SoundManager.
 */
using UnityEngine;

public class _s_MoveSound : MonoBehaviour {

	public Rigidbody _sphere;
	float maxVelocity = 0.7f;

	public _s_MoveSound()
	{

	}

	void Init()
	{

	}

	void OnTriggerStay(Collider collider)
	{
		// A time scale below 0.1 includes the near-zero value TimeManager sets, so no sound events
		// fire while paused.
		if (Time.timeScale < 0.1)
			return;

		if (!collider.gameObject.CompareTag("Ground"))
			return;

		if (_sphere.velocity.magnitude > 0.0001)
		{
			SoundManager.Instance.PlayerMove(MathHelp.Remap(_sphere.velocity.magnitude, 0.001f, maxVelocity, 0.1f, 0.4f));
		}
		else
		{
			SoundManager.Instance.PlayerMove(0f);
		}
	}

	void OnTriggerExit(Collider collider)
	{
		if (Time.timeScale < 0.1)
			return;

		if(collider.gameObject.CompareTag("Ground"))
		{
			// Leaving the ground sends zero, the same as a stationary sphere.
			SoundManager.Instance.PlayerMove(0f);
		}
	}


	void OnTriggerEnter(Collider collider)
	{
		if (Time.timeScale < 0.1)
			return;

		if (collider.gameObject.CompareTag("Walls"))
		{
			SoundManager.Instance.EventCall("wallhit");
		}
	}

}
