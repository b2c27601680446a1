/*
 * Checks the scripts against the stub engine. Each test builds a Level, sends the engine's and the
 * page's messages by hand in frame order, and asserts on the objects, counts, sound flags and
 * static state that result. GameObject.Find searches one scene list that keeps the objects of
 * every Level built so far. The static Instance fields point at the latest scene, so each test
 * checks only the scene it has just built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Each test drives a scene of the start's. The scripts share static state, so all tests stay in one class.
public class GameTests
{
	[Fact]
	public void StoreBadgesArePlacedOncePerLink()
	{
		Level scene = new Level();
		scene.Badges.transform.position = new Vector3(0f, 1f, 0f);
		scene.Badges.SendMessage("Start");
		// Main.StoreLinks is still null here, so this Update must place nothing and must not
		// throw, or Invoke would fail the test.
		scene.Badges.SendMessage("Update");
		scene.Main.StoreLinks = new Dictionary<string, string> { { "win", "" }, { "amazon", "" }, { "google", "" }, { "apple", "" } };
		scene.Badges.SendMessage("Update");
		// Index i pairs each expected button name with the i-th key added above.
		string[] names = { "Btn_Win", "Btn_Amazon", "Btn_Playstore", "Btn_Appstore" };
		for (int i = 0; i < 4; i++)
		{
			GameObject badge = GameObject.Find(names[i]);
			Assert.Same(scene.Badges.transform.parent, badge.transform.parent);
			// i % 2 * 4 - 2 gives x = -2, 2, -2, 2, and i / 2 * -1 - 2.5 gives y = -2.5, -2.5,
			// -3.5, -3.5: a two-by-two grid.
			Assert.Equal(new Vector3(i % 2 * 4f - 2f, i / 2 * -1f - 2.5f, 0f), badge.transform.position);
			// Renaming hides each checked badge from Find, so the final check can only see a badge
			// made by the next Update.
			badge.name = "seen";
		}
		scene.Badges.SendMessage("Update");
		Assert.Null(GameObject.Find("Btn_Win"));
	}

	[Fact]
	public void NewGamesButtonShowsTheTexture()
	{
		Level scene = new Level();
		// With no texture yet, no button may appear.
		scene.NewGames.SendMessage("Update");
		Assert.Null(GameObject.Find("Btn_NewGames(Clone)"));

		scene.Main.NewGamesTexture = new Texture();
		scene.NewGames.SendMessage("Update");
		GameObject button = GameObject.Find("Btn_NewGames(Clone)");
		// The clone takes the NewGames object's parent and the (0, 2, 0) position set in Level.
		Assert.Equal((scene.NewGames.transform.parent, new Vector3(0f, 2f, 0f)), (button.transform.parent, button.transform.position));
		Assert.Same(scene.Main.NewGamesTexture, button.GetComponentInChildren<Renderer>().material.mainTexture);
		Assert.DoesNotContain(scene.NewGames, GameObject.FindObjectsOfType<GameObject>());
	}

	[Fact]
	public void DecorationLeapsAheadOfTheCamera()
	{
		Level scene = new Level();
		// Start is needed because BaseDeko is assigned only after Deko's Awake.
		scene.Deko.gameObject.SendMessage("Start");

		// Camera x, then the pieces' x.
		float[,] frames = { { 80f, 0f, -100f }, { 95f, 0f, 100f }, { 150f, 0f, 100f }, { 195f, 200f, 100f } };
		// Frames must run in this order, since each piece moves from where the last frame left it.
		// The piece at -100 jumps to 100 when the camera reaches 95, and the piece at 0 jumps to
		// 200 at 195: each leap is 200, keeping the two pieces 100 apart.
		for (int i = 0; i < 4; i++)
		{
			scene.Camera.position = new Vector3(frames[i, 0], 0f, 0f);
			scene.Deko.gameObject.SendMessage("Update");
			Assert.Equal((frames[i, 1], frames[i, 2]), (scene.Deko.BaseDeko[0].transform.position.x, scene.Deko.BaseDeko[1].transform.position.x));
		}
	}

	[Fact]
	public void WebPlayerReadsThePageAddressAndQuery()
	{
		StringWriter page = new StringWriter();
		// ExternalEval writes to Console, so this captures the scripts sent to the page.
		Console.SetOut(page);
		Application.isWebPlayer = true;
		// Set before the Level is built, because the flags are checked right after its constructor
		// returns.
		Application.srcValue = Application.absoluteURL = "http://www.mazegames.example/game.unity3d";
		GameObject info = new Level().Info;
		Assert.True(ExternalInfo.AbsoluteLinked && ExternalInfo.DeepLinked && !ExternalInfo.HomeFrame);
		// The page must be asked for its query first and then for its href. The (.|\n)* part lets
		// the match span lines.
		Assert.Matches("SetRequestParameters', parent.location.search(.|\n)*CheckExternalAllowed', parent.location.href", page.ToString());

		// "b" has no '=', so it is a key with an empty value, and %20 in c is decoded to a space.
		info.SendMessage("SetRequestParameters", "?a=1&b&c=x%20y");
		info.SendMessage("CheckExternalAllowed", "http://partnersite.example/");
		Assert.Equal(("1", true, "", "x y"), (ExternalInfo.GetValue("a"), ExternalInfo.HasKey("b"), ExternalInfo.GetValue("b"), ExternalInfo.GetValue("c")));
		Assert.Equal("http://partnersite.example/", ExternalInfo.HRef);
	}

	[Fact]
	public void BallContactsCountFoulsAndGoals()
	{
		// Triggers, then collisions: only a trigger passes a goal, only a collision plays the ground sound.
		foreach (bool collision in new[] { false, true })
		{
			// A fresh Level for each pass starts the counts at zero and makes its sound manager
			// the static Instance that the ground event reaches.
			Level scene = new Level();
			foreach (string tag in new[] { "Foul", "Latte", "Pass", "Walls", "Ground" })
				scene.Ball.SendMessage(collision ? "OnCollisionEnter" : "OnTriggerEnter", collision ? new Collision { collider = Level.Tagged(tag) } : Level.Tagged(tag));
			// Three of the five contacts count as fouls either way. The Pass tag gives a goal only
			// as a trigger.
			Assert.Equal((3, collision ? 0 : 1, collision), (scene.LevelMain.Fouls, scene.LevelMain.Goals, scene.Sound.GroundSound.isPlaying));
		}
	}

	[Fact]
	public void PauseSetsTheTimescale()
	{
		TimeManager.TimePaused(true);
		// Pausing slows time to between 0 and 0.1 rather than stopping it.
		Assert.True(Time.timeScale > 0f && Time.timeScale < 0.1f && TimeManager.TimeIsPaused);
		TimeManager.TimePaused(false);
		Assert.True(Time.timeScale == 1f && !TimeManager.TimeIsPaused);
	}

	[Fact]
	public void RollingAndWallSounds()
	{
		Level scene = new Level();
		GameObject contact = scene.Rolling.gameObject;

		// Speed, then volume; the first, sent while paused, changes nothing.
		float[,] stays = { { 0.5f, 1f }, { 0f, 0f }, { 0.5f, 0.31416f }, { 1.4f, 0.70043f } };
		for (int i = 0; i < 4; i++)
		{
			// Only the first pass is paused; TimePaused(false) restores a timescale of 1 for the
			// rest.
			TimeManager.TimePaused(i == 0);
			scene.Rolling._sphere.velocity = new Vector3(0f, 0f, stays[i, 0]);
			contact.SendMessage("OnTriggerStay", Level.Tagged("Ground"));
			contact.SendMessage("OnTriggerEnter", Level.Tagged("Walls"));
			// Play only sets isPlaying, so once set it stays true for every later pass.
			Assert.Equal(i > 0, scene.Sound.WallHitSound.isPlaying);
			// The paused pass leaves the AudioSource at its starting volume of 1. Speeds 0, 0.5
			// and 1.4 give volumes 0, 0.31416 and 0.70043, compared to 4 decimals.
			Assert.Equal(stays[i, 1], scene.Sound.MoveSound.volume, 4);
		}
		// Leaving the ground silences the rolling sound.
		contact.SendMessage("OnTriggerExit", Level.Tagged("Ground"));
		Assert.Equal(0f, scene.Sound.MoveSound.volume);
	}
}
