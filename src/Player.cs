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
		// Uses the tag, not the object name, so the local variable shadows the component's name.
		string name = t_coll.transform.tag;

		if(name == "Foul" || name == "Ground" || name == "Latte")
		{
			_levelMain.Foul(name);
		}

		if (name == "Pass")
		{
			_levelMain.PassGoal();
		}
	}

	void OnCollisionEnter(Collision t_collision)
	{
		Collider other = t_collision.collider;
		string name = other.transform.tag;

		if (name == "Foul" || name == "Ground" || name == "Latte")
		{
			_levelMain.Foul(name);

			// Only ground contact through collision plays the ground sound; trigger contact just
			// counts a foul.
			if(name == "Ground")
			{
				_levelMain.GroundSound();
			}
		}
	}

}
