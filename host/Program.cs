// The host: does the Unity player's part for the game's scripts on the stand-in in
// stubs/UnityEngine. It builds the scenes the scripts load by name, runs 50 fixed frames a second
// of game time and feeds a phone's input, one command a line from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Holds the loaded scene's name and the quit flag. Main feeds it lines, and Command turns each
/// line into input for one or more Engine frames. After each frame it follows any quit or level
/// request the scripts made.
/// </summary>
public class Game {
	/// <summary>
	/// Used both as the ledges' layer and, as 1 &lt;&lt; 8 = 256, in the players' ground mask, so
	/// Physics2D.OverlapCircle finds only ledges; the two uses must change together.
	/// </summary>
	const int ledgeLayer = 8;
	public string scene;
	public bool quit;

	/// <summary>
	/// A portrait screen. With orthographicSize 5 the camera's aspect is 1080 / 1920 = 0.5625, so
	/// the view is 10 units high and 5.625 wide. GUI.Button flips touch y against the 1920 height.
	/// </summary>
	public Game() {
		Screen.width = 1080;
		Screen.height = 1920;
	}

	public static void Main() {
		Game game = new Game();
		game.Load("mainscreen");
		string line;
		// Stops at end of input or as soon as a frame reports a quit, so lines after the quit are
		// never read.
		while (!game.quit && (line = Console.ReadLine()) != null)
			game.Command(line);
	}

	// Replaces the scene by the named one; every scene has an orthographic camera, created first.
	public void Load(string name) {
		// Clearing also drops the previous scene's level and quit requests. Command calls Load
		// from inside its frame loop, and a request left standing would load the scene again after
		// the next frame.
		Engine.Clear();
		scene = name;
		// Printed for every load, including loads the scripts request, so a session's output
		// traces the path through the scenes.
		Console.WriteLine("scene " + name);
		// Made first so its behaviours come first in Engine's creation-ordered calls; the tag is
		// how Camera.main finds it.
		GameObject cam = Put("Main Camera", "MainCamera", 0, 0, -10);
		cam.AddComponent<Camera>().orthographicSize = 5;
		if (name == "mainscreen") {
			cam.AddComponent<newgame>();
			for (int i = 0; i < 3; i++)
				Put("cloud", "cloud", 2 * i - 2, 2 + i, 5);
		}
		if (name == "readmore")
			cam.AddComponent<whttodo>();
		if (name == "characterselection")
			cam.AddComponent<choosechar>();
		if (name == "Congrats")
			cam.AddComponent<Congrats>();
		if (name == "levelselection") {
			level_select select = cam.AddComponent<level_select>();
			// Every public Texture field gets a blank texture named after the field.
			// GUI.Button(Rect, Texture) records that name as the button's text, which is how a tap
			// can be aimed at a given button.
			foreach (FieldInfo f in typeof(level_select).GetFields().Where(f => f.FieldType == typeof(Texture)))
				f.SetValue(select, Blank(f.Name));
		}
		if (name == "main") {
			// choose_char's Start runs first and removes the character not picked.
			cam.AddComponent<choose_char>();
			// Both players start at (0, -3) with tag Player. The host's player lookups return the
			// first live one in creation order, so JILL while she exists.
			Player("JILL");
			Player("JACK");
			// The ghost that charcontroller copies, far above the climb.
			GameObject ghost = Put("ghost", "ghost", 0, 1000, -5);
			ghost.AddComponent<ghost_controller>();
			ghost.AddComponent<Collider2D>().isTrigger = true;
			// ob1 gets count 0 at (-5, -2) and ob2 count 1 at (5, -0.7); both are solid colliders
			// on the ledge layer.
			Ledge("ob1", 0, -5, -2);
			Ledge("ob2", 1, 5, -0.7f);
			// Four solid fruit colliders at y 0, 1.5, 3 and 4.5.
			for (int i = 0; i < 4; i++)
				Put("fruit", "fruit", 0, 1.5f * i).AddComponent<Collider2D>();
			Put("Finish", "Finish", 0, 6).AddComponent<Collider2D>().isTrigger = true;
			// No collider: only a position, at (20, 0).
			Put("Respawn", "Respawn", 20, 0);
			Put("left wall", "left", 0, 0).AddComponent<Collider2D>();
			Put("right wall", "right", 0, 0).AddComponent<Collider2D>();
			for (int i = 0; i < 3; i++)
				Put("background", "bg0", 0, 0, 2 * i + 2);
		}
		// The scene's first frame runs before a finger can reach it.
		Engine.Frame(null);
	}

	/// <summary>
	/// The GameObject constructor registers the object with Engine, so it is live at once; with no
	/// parent, position and localPosition are the same.
	/// </summary>
	static GameObject Put(string name, string tag, float x, float y, float z = 0) {
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	// Missing art: a blank texture with a size.
	static Texture Blank(string name) {
		return new Texture { name = name, width = 300, height = 150 };
	}

	static void Ledge(string tag, int count, float x, float y) {
		GameObject o = Put(tag, tag, x, y);
		o.layer = ledgeLayer;
		o.AddComponent<obsmotion>().count = count;
		o.AddComponent<Collider2D>();
	}

	static void Player(string name) {
		GameObject o = Put(name, "Player", 0, -3);
		charcontroller c = o.AddComponent<charcontroller>();
		o.AddComponent<AudioSource>().clip = new AudioClip { name = "jump" };
		o.AddComponent<Animator>();
		o.AddComponent<Rigidbody2D>();
		o.AddComponent<Collider2D>();
		// Order matters here. Put leaves localPosition at the origin while the object has no
		// parent. Then the parent is set, and localPosition puts the check half a unit below the
		// player, where it follows the player and is destroyed with it.
		c.groundCheck = Put("groundCheck", "Untagged", 0, 0).transform;
		c.groundCheck.parent = o.transform;
		c.groundCheck.localPosition = new Vector3(0, -0.5f, 0);
		c.whatIsGround = new LayerMask { value = 1 << ledgeLayer };
		c.playbutton = Blank("playbutton");
		c.pausebutton = Blank("pausebutton");
		c.musicplay = Blank("musicplay");
		c.musicpause = Blank("musicpause");
		// The score text lives on the player object; Show prints it from there.
		c.guiscore = o.AddComponent<GUIText>();
		c.style = new GUIStyle();
	}

	/// <summary>
	/// Null when no Player-tagged object is live, as outside the main scene.
	/// </summary>
	static GameObject player { get { return GameObject.FindGameObjectWithTag("Player"); } }

	/// <summary>
	/// Invariant culture reads a dot as the decimal point whatever the system locale; text that is
	/// not a number throws FormatException.
	/// </summary>
	static float Number(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// One command a line; each runs one frame, wait N runs N and show none.
	public void Command(string line) {
		// Runs of spaces count as one separator; an empty line leaves w empty and falls to the
		// unknown-command branch.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// When set, it runs inside the frame after FixedUpdate and before Update, where Unity's
		// physics callbacks would come.
		Action physics = null;
		int frames = 1;
		switch (w.Length == 0 ? "" : w[0]) {
		case "touch":
			// Screen pixels with the origin at bottom left; Engine.Frame empties the touches after
			// one frame.
			Input.touches = new[] { new Touch { position = new Vector2(Number(w[1]), Number(w[2])), phase = TouchPhase.Began } };
			break;
		case "space":
			// The key is held only for this frame, while the mouse position stays until the next
			// space.
			Input.held.Add(KeyCode.Space);
			Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
			break;
		case "back":
			Input.released.Add(KeyCode.Escape);
			break;
		case "tilt":
			// Engine.Frame does not reset acceleration, so the tilt holds for every later frame
			// until the next tilt.
			Input.acceleration = new Vector3(Number(w[1]), 0, 0);
			break;
		case "wait":
			// wait 0 runs no frame at all.
			frames = int.Parse(w[1]);
			break;
		case "move":
			Transform moved = player.transform;
			// Moves the first live player, keeping its z, then runs one frame.
			moved.position = new Vector3(Number(w[1]), Number(w[2]), moved.position.z);
			break;
		case "hit":
			// The tagged object is looked up when the frame calls the lambda, not when the line is
			// parsed. The message reaches every live behaviour on the player that defines the
			// method.
			physics = () => player.SendMessage("OnTriggerEnter2D", GameObject.FindGameObjectWithTag(w[1]).collider2D);
			break;
		case "touching":
			// Reports one contact at the ground check's position, where a collision under the
			// player's feet would touch.
			physics = () => player.SendMessage("OnCollisionStay2D", new Collision2D {
				collider = GameObject.FindGameObjectWithTag(w[1]).collider2D,
				contacts = new[] { new ContactPoint2D { point = player.GetComponent<charcontroller>().groundCheck.position } }
			});
			break;
		case "show":
			// Prints what the last frame drew and runs no frame.
			Show();
			return;
		default:
			Console.WriteLine("unknown command: " + line);
			return;
		}
		// A level request loads the new scene at once, and any frames left from a wait continue in
		// it; a quit ends the loop before the remaining frames.
		for (int i = 0; i < frames && !quit; i++) {
			Engine.Frame(physics);
			if (Application.quitRequested) {
				quit = true;
				Console.WriteLine("quit");
			}
			else if (Application.levelRequested != null)
				Load(Application.levelRequested);
		}
	}

	/// <summary>
	/// Rounded to whole pixels, so x 12.4 prints as x 12.
	/// </summary>
	static string Format(Rect r) {
		return string.Format(CultureInfo.InvariantCulture, "x {0:0} y {1:0} w {2:0} h {3:0}", r.x, r.y, r.width, r.height);
	}

	/// <summary>
	/// The count covers every object of all the tags, while only the first four positions are
	/// listed; 19 ob1 and 19 ob2 give "ledges 38: " and four positions.
	/// </summary>
	static string List(string what, params string[] tags) {
		GameObject[] all = tags.SelectMany(GameObject.FindGameObjectsWithTag).ToArray();
		return what + " " + all.Length + ": " + string.Join(" ", all.Take(4).Select(o => o.transform.position));
	}

	void Show() {
		Console.WriteLine("scene " + scene);
		// GUI.Begin clears these lists at the start of each frame, so they hold what the last
		// frame's OnGUI drew.
		foreach (var b in GUI.buttons)
			Console.WriteLine("button " + b.text + " " + Format(b.rect));
		foreach (var l in GUI.labels)
			Console.WriteLine("label " + l.text + " " + Format(l.rect));
		GameObject p = player;
		if (p) {
			Console.WriteLine("score " + p.GetComponent<GUIText>().text);
			// A scale x of exactly 0 counts as left.
			Console.WriteLine("player " + p.transform.position + " velocity " + p.GetComponent<Rigidbody2D>().velocity + " facing " + (p.transform.localScale.x > 0 ? "right" : "left"));
			Console.WriteLine("camera y " + Camera.main.transform.position.y.ToString("F2", CultureInfo.InvariantCulture));
			Console.WriteLine(List("ghosts", "ghost"));
			Console.WriteLine(List("ledges", "ob1", "ob2"));
			// Game over is read off the drawn labels, so it shows only while the GAME OVER label
			// is drawn.
			Console.WriteLine("pause " + charcontroller.pause + " game over " + GUI.labels.Exists(l => l.text == "GAME OVER"));
		}
		// level_select's statics outlast scene loads, so these print in every scene.
		Console.WriteLine(FormattableString.Invariant($"gamelevel {level_select.gamelevel} playlevel {level_select.playlevel} vel {level_select.vel} time {level_select.time} sizex {level_select.sizex}"));
		Console.WriteLine("progress " + (File.Exists(level_select.path) ? File.ReadAllText(level_select.path) : "none"));
	}
}
