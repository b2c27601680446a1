/*
 * Forwards the player's trigger and collision contacts to LevelMain by tag. A foul, ground or
 * crossbar-type tag reports a foul, and a pass-tagged trigger reports a goal pass.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	public LevelMain _levelMain;

	public Player()
	{
	}

	void Start() 	
	{
	}

	void Update()
	{
	}

	void OnTriggerEnter(Collider t_coll)
	{
		string otherTag = t_coll.transform.tag;

		if(otherTag == "Foul" || otherTag == "Ground" || otherTag == "Latte")
		{
			_levelMain.Foul(otherTag);
		}

		if (otherTag == "Pass")
		{
			_levelMain.PassGoal();
		}
	}

	void OnCollisionEnter(Collision t_collision)
	{
		Collider other = t_collision.collider;
		string otherTag = other.transform.tag;

		if (otherTag == "Foul" || otherTag == "Ground" || otherTag == "Latte")
		{
			_levelMain.Foul(otherTag);

			// Only solid ground collisions request the ground sound. Ground trigger contacts
			// report just the foul.
			if(otherTag == "Ground")
			{
				_levelMain.GroundSound();
			}
		}
	}

}
