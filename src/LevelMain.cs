/*
 * Counts fouls and goals, and passes the ground event on to the last-woken sound manager.
 */
using UnityEngine;

public class LevelMain : MonoBehaviour {

	public int Fouls;
	public int Goals;

	public void Foul(string t_reason)
	{
		Fouls++;
		Debug.Log("Foul: " + t_reason);
	}

	public void PassGoal()
	{
		Goals++;
	}

	public void GroundSound()
	{
		SoundManager.Instance.EventCall("ground");
	}
}
