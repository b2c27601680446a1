// The start: plays the engine's part, as the level scene would, and the embedding page's part.
using System;
using System.Linq;
using UnityEngine;

// Set before new Level() below, because each script's Awake already runs inside its AddComponent
// call there.
Application.isWebPlayer = true;
// args[0] is the game's own address, used both as the source value and as the absolute URL.
Application.srcValue = Application.absoluteURL = args.Length > 0 ? args[0] : "http://www.mazegames.example/wp-content/games/manual/classic-labyrinth.unity3d";
string page = args.Length > 1 ? args[1] : "http://www.mazegames.example/?a=1&b&c=x%20y";
// Each remaining argument is one store entry, written as key=link.
string[] stores = args.Length > 2 ? args[2..] : new[] { "apple=https://a.example/", "google=https://g.example/" };
// One simulated frame sends the message to every script of every object, in creation order.
// FindObjectsOfType copies the scene first, so an object made during a frame gets the message only
// from the next frame on.
void Frame(string t_message) { foreach (GameObject g in GameObject.FindObjectsOfType<GameObject>()) g.SendMessage(t_message); }

// Building the scene already runs every Awake. Start comes only with the Frame call below, after
// all fields are wired.
Level scene = new Level();
Frame("Start");

// Uri.Query keeps the leading '?' and the escapes, for example "?a=1&b&c=x%20y".
string query = new Uri(page).Query;
scene.Info.SendMessage("SetRequestParameters", query);
scene.Info.SendMessage("CheckExternalAllowed", page);
Console.WriteLine($"AbsoluteLinked {ExternalInfo.AbsoluteLinked}, DeepLinked {ExternalInfo.DeepLinked}, HomeFrame {ExternalInfo.HomeFrame}, HRef {ExternalInfo.HRef}, HomeSite {ExternalInfo.HomeSite()}");
// Splitting "?a=1&b&c=x%20y" on '?' and '&' gives "", "a=1", "b" and "c=x%20y". Skip(1) drops the
// empty piece, and the part before '=' gives the keys a, b and c, so a key with no value, such as
// b, is listed too.
foreach (string key in query.Split('?', '&').Skip(1).Select(p => WWW.UnEscapeURL(p.Split('=')[0])))
	Console.WriteLine($"{key}: '{ExternalInfo.GetValue(key)}'");

// Splitting with a limit of 2 keeps any '=' inside the link. An entry with no '=' maps to itself,
// and a repeated key makes ToDictionary throw.
scene.Main.StoreLinks = stores.Select(s => s.Split('=', 2)).ToDictionary(s => s[0], s => s[^1]);
// The links and texture arrive after Start, as from a feed, so the badges and button are placed by
// the Update frames below.
scene.Main.NewGamesTexture = new Texture();
GameObject[] deko = scene.Deko.BaseDeko;
// Five frames, with the camera at x 0, 65, 130, 195 and 260, each printing where the two
// decoration pieces stand.
for (float x = 0f; x < 300f; x += 65f)
{
	scene.Camera.position = new Vector3(x, 0f, 0f);
	Frame("Update");
	Console.WriteLine($"camera {x}: decoration {deko[0].transform.position.x}, {deko[1].transform.position.x}");
}
// Lists the buttons made during those frames, with the parent each was attached to.
foreach (GameObject g in GameObject.FindObjectsOfType<GameObject>().Where(g => g.name.StartsWith("Btn_")))
	Console.WriteLine($"{g.name} under {g.transform.parent.name} at {g.transform.position}");

GameObject rolling = scene.Rolling.gameObject;
Collider ground = Level.Tagged("Ground");
// Speed is the velocity's magnitude: √(0.3² + 0.4²) = 0.5, as the final printout's label says.
scene.Rolling._sphere.velocity = new Vector3(0.3f, 0.4f, 0f);
// Leaving the ground comes first, then a stay while paused, which the tests show changes nothing,
// then a stay after unpausing, which sets the rolling volume.
rolling.SendMessage("OnTriggerExit", ground);
TimeManager.TimePaused(true);
rolling.SendMessage("OnTriggerStay", ground);
TimeManager.TimePaused(false);
rolling.SendMessage("OnTriggerStay", ground);
// A wall trigger plays the wall-hit sound. The next three go to the ball itself: a foul trigger, a
// ground collision for the ground sound and a pass trigger for a goal.
rolling.SendMessage("OnTriggerEnter", Level.Tagged("Walls"));
scene.Ball.SendMessage("OnTriggerEnter", Level.Tagged("Foul"));
scene.Ball.SendMessage("OnCollisionEnter", new Collision { collider = ground });
scene.Ball.SendMessage("OnTriggerEnter", Level.Tagged("Pass"));
Console.WriteLine($"speed 0.5: volume {scene.Sound.MoveSound.volume}; wall hit {scene.Sound.WallHitSound.isPlaying}, ground {scene.Sound.GroundSound.isPlaying}; fouls {scene.LevelMain.Fouls}, goals {scene.LevelMain.Goals}");

// The level's objects with their scripts, wired through their public fields.
public class Level
{
	public Transform Camera;
	public Main Main;
	public SoundManager Sound;
	public LevelMain LevelMain;
	public Deko Deko;
	public GameObject Ball, Badges, NewGames, Info;
	public _s_MoveSound Rolling;

	/// <summary>
	/// Each Make creates a scene object and runs its script's Awake at once, so anything assigned
	/// after a Make is set only after that script's Awake has run.
	/// </summary>
	public Level()
	{
		Camera = Make<GUIRoot>("GUIRoot").transform;
		Main = Make<Main>("Main");
		Sound = Make<SoundManager>("SoundManager");
		Sound.MoveSound = Sound.gameObject.AddComponent<AudioSource>();
		Sound.WallHitSound = Sound.gameObject.AddComponent<AudioSource>();
		Sound.GroundSound = Sound.gameObject.AddComponent<AudioSource>();
		LevelMain = Make<LevelMain>("LevelMain");
		Deko = Make<Deko>("Deko");
		// The pieces are given after Deko's Awake, so that script can only see them from Start on.
		Deko.BaseDeko = new[] { new GameObject("Deko0"), new GameObject("Deko1") };
		Ball = new GameObject("Ball");
		// The LevelMain link is likewise set after Player's Awake.
		Ball.AddComponent<Player>()._levelMain = LevelMain;
		Rolling = Make<_s_MoveSound>("MoveSound");
		Rolling._sphere = Ball.AddComponent<Rigidbody>();
		Transform panel = new GameObject("Panel").transform;
		Badges = Make<AddMobileBadges>("Badges").gameObject;
		NewGames = Make<AddNewGamesButton>("NewGames").gameObject;
		// Badges and the new-games object share one parent, and the tests expect the objects they
		// add under that same parent.
		Badges.transform.parent = NewGames.transform.parent = panel;
		// The tests expect the new-games button clone at this same position.
		NewGames.transform.position = new Vector3(0f, 2f, 0f);
		Info = Make<ExternalInfo>("ExternalInfo").gameObject;
	}

	static T Make<T>(string t_name) where T : Component, new() => new GameObject(t_name).AddComponent<T>();

	/// <summary>
	/// Each call adds a new object with that name and tag and a bare Collider to the scene, so
	/// later frames message it too.
	/// </summary>
	public static Collider Tagged(string t_tag) => new GameObject(t_tag) { tag = t_tag }.AddComponent<Collider>();
}
