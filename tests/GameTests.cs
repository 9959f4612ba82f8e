/*
 * Drives the game through Game.Command and Load as typed input would. It then asserts on the scene
 * name, the quit flag, the GUI lists the last frame drew, the player's components, the scripts'
 * static fields and the progress file. Each test gets a fresh Game, and its constructor points
 * PERSISTENT_DATA_PATH at a new temporary folder, so the progress file starts absent. Load wipes
 * objects but not static state such as Input.acceleration, Time or level_select's fields, which
 * carry over from test to test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static System.FormattableString;

// The scripts keep static state and share the progress file: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays through the host's scenes and input, with a progress folder of its own.
public class GameTests {
	/// <summary>
	/// Field initializers run before the constructor body, so Game is built before the variable is
	/// set; Game only sizes the screen and loads nothing.
	/// </summary>
	readonly Game game = new Game();
	readonly string progress;

	public GameTests() {
		// A new folder per test, so no progress is left from another test.
		string dir = Directory.CreateTempSubdirectory().FullName;
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
		// The tests treat level.txt in that folder as the stored level, writing it before loads
		// and reading it back afterwards.
		progress = Path.Combine(dir, "level.txt");
		// Engine frames never reset the tilt, so one left from a previous test would move the
		// player.
		Input.acceleration = new Vector3(0, 0, 0);
	}

	void Do(params string[] lines) {
		foreach (string line in lines)
			game.Command(line);
	}

	// Touches the middle of the button drawn last frame.
	void Tap(string text) {
		// Assert.Single fails unless exactly one button with that text was drawn in the last
		// frame.
		Rect r = Assert.Single(GUI.buttons, b => b.text == text).rect;
		// GUI rects have a top-left origin and touches a bottom-left one. A rect at y 100, 150
		// high, gives a touch y of 1920 - 100 - 75 = 1745, which GUI.Button flips back to 175, its
		// middle. Invariant keeps a dot as the decimal point for Number.
		Do(Invariant($"touch {r.x + r.width / 2} {Screen.height - r.y - r.height / 2}"));
	}

	// Level select with the level stored, the level's button, then the character.
	void Climb(int level = 1, string pick = "touch 540 300") {
		// Written before the load so level select reads this level.
		File.WriteAllText(progress, level.ToString());
		game.Load("levelselection");
		// The level picks the letter of the button's name: level 1 taps a1, level 3 taps c1.
		Tap((char)('a' + level - 1) + "1");
		Do(pick);
	}

	/// <summary>
	/// quit wins over the scene, since the scene keeps the name of the scene that quit.
	/// </summary>
	string Outcome { get { return game.quit ? "quit" : game.scene; } }
	static GameObject player { get { return GameObject.FindGameObjectWithTag("Player"); } }
	static Vector3 At(string tag) { return GameObject.FindGameObjectWithTag(tag).transform.position; }
	static Vector2 velocity { get { return player.GetComponent<Rigidbody2D>().velocity; } }
	static string score { get { return player.GetComponent<GUIText>().text; } }

	[Fact]
	public void StartCommandPlaysATypedSessionUntilQuit() {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// After the last touch quits, Main stops reading, so show never runs and prints nothing.
		Console.SetIn(new StringReader("touch 540 800\ntouch 208 1471\ntouch 540 300\nhit ghost\ntouch 540 480\nshow\n"));
		Console.SetOut(output);
		try {
			Game.Main();
		}
		finally {
			Console.SetOut(console);
		}
		// Lines containing "lower" are dropped before comparing; what is left is one scene line
		// per load and the final quit.
		Assert.Equal("scene mainscreen,scene levelselection,scene characterselection,scene main,quit", string.Join(",", output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Where(l => !l.Contains("lower"))));
	}

	/// <summary>
	/// touch and space at the same point must give the same outcome; 540 720 lies between the areas
	/// and leaves the menu in place.
	/// </summary>
	[Theory]
	[InlineData("mainscreen", "touch 540 800", "levelselection")]
	[InlineData("mainscreen", "touch 540 600", "readmore")]
	[InlineData("mainscreen", "touch 540 430", "quit")]
	[InlineData("mainscreen", "space 540 800", "levelselection")]
	[InlineData("mainscreen", "space 540 600", "readmore")]
	[InlineData("mainscreen", "space 540 430", "quit")]
	[InlineData("mainscreen", "touch 540 720", "mainscreen")]
	[InlineData("readmore", "touch 500 200", "mainscreen")]
	[InlineData("readmore", "space 500 200", "mainscreen")]
	[InlineData("readmore", "touch 500 400", "readmore")]
	public void MenuAndInfoPageAreasGoWhereTheySay(string scene, string input, string outcome) {
		game.Load(scene);
		Do(input);
		Assert.Equal(outcome, Outcome);
	}

	[Fact]
	public void CloudsDriftLeftAndWrapAtTwiceTheView() {
		game.Load("mainscreen");
		GameObject[] clouds = GameObject.FindGameObjectsWithTag("cloud");
		float x = clouds[0].transform.position.x;
		// Just inside the left wrap point -5.625, the negative of the view's width, so one frame
		// of drift carries it across.
		clouds[1].transform.position = new Vector3(-5.624f, 3, 5);
		Do("wait 1");
		// One 0.02 s frame at a speed between 0.1 and 0.8 moves the first cloud, which started at
		// x -2, left by 0.002 to 0.016.
		Assert.InRange(clouds[0].transform.position.x, x - 0.8f * 0.02f, x - 0.1f * 0.02f);
		Assert.Equal(5.625f, clouds[1].transform.position.x, 3);
	}

	[Fact]
	public void LevelSelectFirstStartOpensOnlyLevelOne() {
		game.Load("levelselection");
		// A first start with no file stores level 1.
		Assert.Equal("1", File.ReadAllText(progress));
		// b2 is drawn, but with only level one open, tapping it stays on level select.
		Tap("b2");
		Assert.Equal("levelselection", game.scene);
		Tap("a1");
		Assert.Equal("characterselection", game.scene);
		Assert.Equal(1, level_select.playlevel);
	}

	[Fact]
	public void LevelSelectResetsAFinishedGameAndDrawsNothingWithoutTheFile() {
		// The value a finished game stores, as the level 15 test shows; level select starts such a
		// game over at level 1.
		File.WriteAllText(progress, "20000");
		game.Load("levelselection");
		Assert.Equal("1", File.ReadAllText(progress));
		Assert.Equal(1, level_select.gamelevel);
		File.Delete(progress);
		Do("wait 1");
		// With the file gone, the next frame draws no buttons, yet back still leaves.
		Assert.Empty(GUI.buttons);
		Do("back");
		Assert.Equal("mainscreen", game.scene);
	}

	[Theory]
	[InlineData("touch 540 300", "JACK")]
	[InlineData("touch 540 1200", "JILL")]
	[InlineData("space 540 300", "JACK")]
	[InlineData("space 540 1200", "JILL")]
	public void ChosenCharacterIsKeptAtTheStartAndTheOtherRemoved(string pick, string name) {
		Climb(1, pick);
		Assert.Equal(name, Assert.Single(GameObject.FindGameObjectsWithTag("Player")).name);
		// Whichever player was picked ends up at (-1.9, -3, -6) once the climb starts.
		Assert.Equal("(-1.90, -3.00, -6.00)", player.transform.position.ToString());
	}

	[Theory]
	[InlineData("touch 540 1800", "characterselection")]
	[InlineData("back", "levelselection")]
	public void CharacterSelectTopStripDoesNothingAndBackReturns(string input, string outcome) {
		Climb(1, input);
		Assert.Equal(outcome, game.scene);
	}

	[Theory]
	[InlineData(1, 0.1f, 10f, 7f)]
	[InlineData(3, 0.2f, 9f, 8f)]
	public void ClimbHasSixRowsOfSixLedgesSetForTheLevel(int level, float vel, float time, float sizex) {
		Climb(level);
		// Each tag counts the host's template plus 18 more, splitting six rows of six ledges
		// between the two tags.
		Assert.Equal(1 + 18, GameObject.FindGameObjectsWithTag("ob1").Length);
		Assert.Equal(1 + 18, GameObject.FindGameObjectsWithTag("ob2").Length);
		Assert.Equal(vel, level_select.vel, 4);
		Assert.Equal(time, level_select.time, 4);
		// The expected scale is 5.625 over sizex plus 2.5: 5.625 / 9.5 ≈ 0.592 on level 1 and
		// 5.625 / 10.5 ≈ 0.536 on level 3.
		Assert.Equal(5.625f / (sizex + 2.5f), GameObject.FindGameObjectsWithTag("ob2").Last().transform.localScale.x, 4);
		Assert.Equal(level.ToString(), File.ReadAllText(progress));
	}

	[Fact]
	public void CameraScrollsAndScoreCountsOnlyNearTheTop() {
		Climb();
		Do("wait 1");
		Assert.Equal(0, At("MainCamera").y);
		Assert.Equal("0", score);
		Do("move -1.9 -1.5");
		// With the player at y -1.5, one frame lifts the camera by 3 * 0.02 = 0.06, and the score
		// reads 1.
		Assert.Equal(3 * 0.02f, At("MainCamera").y, 4);
		Assert.Equal("1", score);
	}

	[Fact]
	public void TiltSetsTheSpeedAndFacing() {
		Climb();
		Do("tilt -0.5");
		// Cases checked: tilt -0.5 gives speed -10 and scale -1 (facing left), 0.01 gives 0, and
		// 0.05 gives 5 and faces right again.
		Assert.Equal(-10, velocity.x);
		Assert.Equal(-1, player.transform.localScale.x);
		Do("tilt 0.01");
		Assert.Equal(0, velocity.x);
		Do("tilt 0.05");
		Assert.Equal(5, velocity.x, 4);
		Assert.Equal(1, player.transform.localScale.x);
	}

	[Fact]
	public void ATapJumpsOnlyWhenGroundedAndNotPaused() {
		Climb();
		// Not on a ledge yet, so the tap must not jump.
		Do("touch 540 300");
		Assert.Equal(0, velocity.y);
		Vector3 ledge = At("ob1");
		// Half a unit above the ledge puts the ground check, 0.5 below the player, on the ledge's
		// centre. back then pauses, so the tap still must not jump.
		Do(Invariant($"move {ledge.x} {ledge.y + 0.5f}"), "back", "touch 540 300");
		Assert.Equal(0, velocity.y);
		Tap("playbutton");
		Do("touch 540 300");
		// 325 * 0.02 = 6.5 is what Rigidbody2D.AddForce gives a body at rest for a force of 325 in
		// one step.
		Assert.Equal(325 * 0.02f, velocity.y, 4);
	}

	[Fact]
	public void LedgesCarryOnlyAGroundedPlayer() {
		Climb();
		// Not grounded, so the ledge contact leaves x at the start value -1.9.
		Do("touching ob1");
		Assert.Equal(-1.9f, player.transform.position.x, 4);
		Vector3 ledge = At("ob1");
		Do(Invariant($"move {ledge.x} {ledge.y + 0.5f}"), "touching ob1");
		// Grounded on ob1, the player moves with the ledge, left by 0.1 * 0.02 = 0.002; on ob2 it
		// moves right by as much.
		Assert.Equal(ledge.x - 0.1f * 0.02f, player.transform.position.x, 4);
		ledge = At("ob2");
		Do(Invariant($"move {ledge.x} {ledge.y + 0.5f}"), "touching ob2");
		Assert.Equal(ledge.x + 0.1f * 0.02f, player.transform.position.x, 4);
	}

	[Fact]
	public void ACoinGives1000Once() {
		Climb();
		// The second hit on the same fruit adds nothing.
		Do("hit fruit", "hit fruit");
		Assert.Equal("1000", score);
	}

	[Fact]
	public void AGhostSpawnsEveryLevelTimeAtTheTopOfTheView() {
		Climb();
		// 490 frames are 9.8 s, short of level 1's time of 10, so only the host's template ghost
		// exists.
		Do("move -1.9 20", "wait 490");
		Assert.Single(GameObject.FindGameObjectsWithTag("ghost"));
		// 20 more frames pass the 10 s mark and add one ghost at the view's top, camera y + 5.
		Do("wait 20");
		GameObject ghost = GameObject.FindGameObjectsWithTag("ghost").Last();
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("ghost").Length);
		Assert.Equal(At("MainCamera").y + 5, ghost.transform.position.y, 0.1f);
	}

	[Fact]
	public void PauseButtonAndBackPausePlayResumesAndASecondBackLeaves() {
		Climb();
		Tap("pausebutton");
		Assert.True(charcontroller.pause);
		Tap("playbutton");
		Assert.False(charcontroller.pause);
		// back pauses just like the pause button. After resuming, a back pauses again in the main
		// scene, and a second back while paused leaves for the main screen.
		Do("back");
		Assert.True(charcontroller.pause);
		Tap("playbutton");
		Do("back");
		Assert.Equal("main", game.scene);
		Do("back");
		Assert.Equal("mainscreen", game.scene);
	}

	[Fact]
	public void MuteButtonTogglesTheSound() {
		Climb();
		Tap("musicplay");
		Assert.True(player.GetComponent<AudioSource>().mute);
		Tap("musicpause");
		Assert.False(player.GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void FinishThenNextLevelSpeedsUpAndStoresTheLevel() {
		Climb();
		// Finishing pauses the game and parks the player at the Respawn object's position.
		Do("hit Finish");
		Assert.True(charcontroller.pause);
		Assert.Equal(At("Respawn"), player.transform.position);
		Tap("NEXT LEVEL");
		Assert.False(charcontroller.pause);
		// Level 2 raises the speed from 0.1 to 0.15, lowers the time from 10 to 9.5 and stores 2.
		Assert.Equal(0.15f, level_select.vel, 4);
		Assert.Equal(9.5f, level_select.time, 4);
		Assert.Equal("2", File.ReadAllText(progress));
		Assert.Equal("(-1.90, -3.00, -6.00)", player.transform.position.ToString());
	}

	[Fact]
	public void NextLevelPast15OpensCongratsAndStores20000() {
		// At level 15, NEXT LEVEL opens Congrats rather than another climb.
		Climb(15);
		Do("hit Finish");
		Tap("NEXT LEVEL");
		Assert.Equal("Congrats", game.scene);
		Assert.Equal("20000", File.ReadAllText(progress));
	}

	[Theory]
	[InlineData("PLAY", "levelselection")]
	[InlineData("MORE", "readmore")]
	[InlineData("Exit", "quit")]
	public void AGhostEndsTheGameWithPlayMoreAndExit(string button, string outcome) {
		Climb();
		Do("hit ghost");
		Assert.Contains(GUI.labels, l => l.text == "GAME OVER");
		Tap(button);
		Assert.Equal(outcome, Outcome);
	}

	[Fact]
	public void FallingFiveUnderTheCameraEndsTheGame() {
		Climb();
		// The camera is at y 0, so -4.9 is within five units of it and keeps the game going, while
		// -5.1 ends it within a frame.
		Do("move -1.9 -4.9");
		Assert.False(charcontroller.pause);
		Do("move -1.9 -5.1", "wait 1");
		Assert.Contains(GUI.labels, l => l.text == "GAME OVER");
	}

	static GameObject Ghost(float x, float y) {
		GameObject template = GameObject.FindGameObjectWithTag("ghost");
		// Instantiate copies the template's components with started cleared, so each copy's Start
		// runs in its next frame.
		return (GameObject)UnityEngine.Object.Instantiate(template, new Vector3(x, y, -5), template.transform.rotation);
	}

	[Fact]
	public void GhostFallsDriftsTurnsAtTheEdgesStopsWhilePausedAndGoesBelowTheView() {
		Climb();
		// x 3 and -3 lie past the view's half-width of 2.8125, and y -5.1 lies below its bottom
		// edge at -5.
		GameObject middle = Ghost(0, 2), right = Ghost(3, 2), left = Ghost(-3, 2), low = Ghost(0, -5.1f);
		Do("wait 2");
		// Two frames at a fall of 0.3 per second take 0.012 off y.
		Assert.Equal(2 - 2 * 0.3f * 0.02f, middle.transform.position.y, 4);
		float drift = Math.Abs(middle.transform.position.x);
		// The sideways drift after two frames may be either 0.012 or 0.006.
		Assert.True(Math.Abs(drift - 0.012f) < 1e-4 || Math.Abs(drift - 0.006f) < 1e-4);
		Assert.True(right.transform.position.x < 3);
		Assert.True(left.transform.position.x > -3);
		// The implicit bool is false for a destroyed object, so this checks that the low ghost is
		// gone.
		Assert.False(low);
		// While paused, five frames must leave the ghost where it was.
		Do("back");
		Vector3 still = middle.transform.position;
		Do("wait 5");
		Assert.Equal(still, middle.transform.position);
	}

	[Fact]
	public void LedgesMoveByCountWrapAtTwiceTheViewAndStopWhilePaused() {
		Climb();
		Transform ob1 = GameObject.FindGameObjectWithTag("ob1").transform, ob2 = GameObject.FindGameObjectWithTag("ob2").transform;
		// Each ledge starts just inside the wrap point on the side its motion carries it past: ob1
		// moves left and ob2 right.
		ob1.position = new Vector3(-5.624f, -2, 0);
		ob2.position = new Vector3(5.624f, -0.7f, 0);
		Do("wait 1");
		Assert.Equal(5.625f, ob1.position.x, 3);
		Assert.Equal(-5.625f, ob2.position.x, 3);
		Do("wait 1");
		// After wrapping, the next frame moves each ledge 0.1 * 0.02 = 0.002 inwards.
		Assert.Equal(5.625f - 0.002f, ob1.position.x, 3);
		Assert.Equal(-5.625f + 0.002f, ob2.position.x, 3);
		Do("back");
		float x = ob1.position.x;
		Do("wait 5");
		Assert.Equal(x, ob1.position.x);
	}

	[Theory]
	[InlineData("touch 540 800", "levelselection")]
	[InlineData("space 540 800", "levelselection")]
	[InlineData("touch 540 550", "quit")]
	[InlineData("space 540 550", "quit")]
	[InlineData("touch 540 1500", "Congrats")]
	public void CongratsSelectLevelClearsTheProgressAndExitQuits(string input, string outcome) {
		// Only the select-level choice must put the stored 5 back to 1; exit and the touch that
		// stays on Congrats keep it.
		File.WriteAllText(progress, "5");
		game.Load("levelselection");
		game.Load("Congrats");
		Do(input);
		Assert.Equal(outcome, Outcome);
		Assert.Equal(outcome == "levelselection" ? "1" : "5", File.ReadAllText(progress));
	}
}
