/*
 * Plays the level's sounds: the rolling volume is set straight from the given strength, and named
 * events play the wall-hit or ground source. Its three sources are assigned from outside after
 * Awake, and Instance is whichever manager woke last.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager Instance;

	public AudioSource MoveSound;
	public AudioSource WallHitSound;
	public AudioSource GroundSound;

	void Awake () {
		Instance = this;
	}

	public void PlayerMove(float t_strength)
	{
		MoveSound.volume = t_strength;
	}

	public void EventCall(string t_event)
	{
		// Any other event name plays nothing.
		switch(t_event)
		{
			case "wallhit":
				WallHitSound.Play();
				break;
			case "ground":
				GroundSound.Play();
				break;
		}
	}
}
