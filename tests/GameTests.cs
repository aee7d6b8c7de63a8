using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each job as typed into the start program: its commands through Game.Run, on the levels that Game builds
public class GameTests {

	public GameTests() {
		// A fresh temporary file per test keeps scores saved by one test out of the next.
		PlayerPrefs.path = Path.GetTempFileName();
		// The pause and slow-motion tests change the time scale, so it is put back here.
		Time.timeScale = 1;
		Engine.quit = false;
		// A fixed seed makes duck and power-up spawns repeat from run to run, which the Theory's
		// seed-to-kind pairs depend on.
		Random.seed = 1;
		Game.Register();
		// Engine.Load runs no frame, so nothing has started yet; the first Run supplies that
		// frame.
		Engine.Load(0);
	}

	static string Run(string command) => Game.Run(command);

	static void Load(int level) {
		// Loading directly skips the extra frame Game.Run adds on a level change, so one wait is
		// run to start the new level's scripts.
		Engine.Load(level);
		Run("wait 1");
	}

	static void Menu(string name) {
		Run("type " + name);
		Run("press Play Game!!");
	}

	/// <summary>
	/// Shot ducks fall under gravity, so only ducks without gravity count as flying; sorting by
	/// descending x puts the rightmost first.
	/// </summary>
	static GameObject[] Flying() => GameObject.FindGameObjectsWithTag("Duck").Where(d => !d.rigidbody.useGravity).OrderByDescending(d => d.transform.position.x).ToArray();

	static Vector3 OnScreen(GameObject g) => Camera.main.WorldToScreenPoint(g.transform.position);

	static void Aim(GameObject g) {
		Vector3 p = OnScreen(g);
		// Screen coordinates are truncated to whole pixels before being sent as a mouse command.
		Run("mouse " + (int)p.x + " " + (int)p.y);
	}

	// Clicks on the rightmost flying duck once there are that many
	static GameObject Shoot(int flying = 1) {
		for (int i = 0; Flying().Length < flying; i++) {
			Assert.True(i < 500, "no duck to shoot");
			Run("wait 1");
		}
		GameObject duck = Flying()[0];
		Aim(duck);
		Run("click");
		return duck;
	}

	/// <summary>
	/// Level 1 keeps its score in PlayerInput; levels 2 and 3 use PlayerInputLevel2, as Game.Pond
	/// builds them.
	/// </summary>
	static int Score() => Application.loadedLevel == 1 ? PlayerInput.score : PlayerInputLevel2.score;

	static void Play(int points, int flying = 1) {
		int level = Application.loadedLevel;
		// The loop also ends when the level changes, since reaching ten points moves on to the
		// next level.
		for (int i = 0; Application.loadedLevel == level && Score() < points; i++) {
			Assert.True(i < 100, "too many shots");
			Shoot(flying);
		}
	}

	static void WaitUntil(System.Func<bool> done) {
		for (int i = 0; !done(); i++) {
			Assert.True(i < 2000, "waited too long");
			Run("wait 1");
		}
	}

	[Fact]
	public void MainMenuOpensLevelsForTheTypedName() {
		// With no name typed, Play leaves the menu on level 0.
		Assert.Contains("== level 0 ==", Run("press Play Game!!"));
		Run("type alice");
		string screen = Run("press Play Game!!");
		// Game.Run adds a frame after the level change, so this screen already shows level 1's
		// labels and sprites.
		Assert.Contains("== level 1 ==", screen);
		Assert.Contains("label \"Score:0\"\nlabel \"Shots:3\"\nlabel \"FlewAway:0/3\"", screen);
		Assert.Contains("Aim at", screen);
		Assert.Contains("Duck(Clone) at 0,", screen);
		Engine.Load(0);
		Assert.Contains("== level 5 ==\nlabel \"Username:\"\nlabel \"\"", Run("press Load Player"));
		Engine.Load(0);
		Run("press Exit Game");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AClickNearTheDuckScoresAndAMissCostsAShot() {
		Menu("alice");
		GameObject duck = Shoot();
		string screen = Run("wait 10");
		Assert.Contains("Score:1\"\nlabel \"Shots:3\"", screen);
		Assert.Contains("Duck(Clone) at", screen);
		Assert.Equal("DeadDuckLanding", duck.renderer.material.name);
		Assert.True(duck.rigidbody.velocity.y < 0);
		// The test treats this point as empty sky, so a click there is a miss.
		Run("mouse 790 590");
		Assert.Contains("Score:1\"\nlabel \"Shots:2\"", Run("click"));
		Run("click");
		Run("click");
		Assert.Contains("Score:1\"\nlabel \"Shots:0\"", Run("click"));
	}

	[Fact]
	public void TheGroundRemovesFallenDucksAndThrowsPowerUpsUp() {
		Menu("alice");
		GameObject duck = Shoot();
		WaitUntil(() => !Engine.scene.Contains(duck));
		GameObject mark = Engine.scene.Single(g => g.name == "DeathPoint(Clone)");
		Assert.Equal(duck.transform.position.x, mark.transform.position.x, 2);
		Assert.True(mark.transform.position.y < -1.5f);
		Run("wait 1");
		Assert.Single(Flying());
		Play(5);
		GameObject powerUp = GameObject.FindGameObjectWithTag("PowerUp");
		WaitUntil(() => powerUp.rigidbody.velocity.y > 0);
		Assert.True(powerUp.transform.position.y < 0);
		WaitUntil(() => !Engine.scene.Contains(powerUp));
		Assert.True(powerUp.transform.position.y > 800);
	}

	[Fact]
	public void ThreeDucksFlyingAwayEndTheGame() {
		Menu("alice");
		Shoot();
		Run("mouse 790 590");
		Run("click");
		WaitUntil(() => PlayerInput.flewaway == 1);
		Assert.Contains("Shots:3\"\nlabel \"FlewAway:1/3\"", Run("wait 1"));
		WaitUntil(() => Application.loadedLevel == 4);
		Assert.Equal(new object[] { 1 }, HighScoreScript.CheckReturningPlayer("alice"));
	}

	[Fact]
	public void KeyPPausesAndGoesOn() {
		Menu("alice");
		Run("wait 5");
		GameObject duck = Flying()[0];
		Run("key p");
		Vector3 stopped = duck.transform.position;
		Run("wait 20");
		Assert.Equal(0, Time.timeScale);
		// With the time scale at 0, twenty frames must leave the duck's x exactly where it
		// stopped.
		Assert.Equal(stopped.x, duck.transform.position.x);
		Run("key p");
		Run("wait 20");
		Assert.Equal(1, Time.timeScale);
		Assert.True(duck.transform.position.x > stopped.x);
	}

	[Theory]
	[InlineData(1, 1, "Slow")]
	[InlineData(1, 2, "Laser")]
	[InlineData(2, 3, "Slow")]
	[InlineData(2, 2, "Laser")]
	public void APowerUpAtFivePointsSlowsTimeOrFiresSideBullets(int level, int seed, string kind) {
		Random.seed = seed;
		Menu("alice");
		Load(level);
		Play(5);
		GameObject powerUp = GameObject.FindGameObjectWithTag("PowerUp");
		Assert.StartsWith(kind, powerUp.name);
		// The power-up is expected to appear at screen height 600.
		Assert.Equal(600, OnScreen(powerUp).y, 0);
		Run("wait 5");
		Aim(powerUp);
		string screen = Run("click");
		if (kind == "Slow") {
			Assert.Equal(0.5f, Time.timeScale);
			return;
		}
		Assert.Equal(5, Engine.scene.Count(g => g.name == "SideBullet(Clone)"));
		Assert.Contains("SideBullet(Clone) at 800,325 SideBullet", screen);
		WaitUntil(() => Score() == 6);
		Assert.Contains(Engine.scene, g => g.tag == "Duck" && g.renderer.material.name == "DeadDuck" && g.rigidbody.useGravity);
	}

	[Fact]
	public void TenPointsOpenTheNextLevel() {
		Menu("alice");
		Play(10);
		Assert.Equal(2, Application.loadedLevel);
		Play(10, 2);
		Assert.Equal(3, Application.loadedLevel);
		GameObject duck = Flying()[0];
		float x = duck.transform.position.x;
		Run("wait 1");
		// A level 3 duck is expected to move 0.2 in x over a single frame.
		Assert.Equal(x + 10 * 0.02f, duck.transform.position.x, 3);
		Play(5, 2);
		Run("wait 5");
		// In level 3, five points bring no power-up.
		Assert.Null(GameObject.FindGameObjectWithTag("PowerUp"));
	}

	[Fact]
	public void LevelTwoHasUpToTwoDucksAndEndsAfterThreeFlyAways() {
		Menu("alice");
		Load(2);
		WaitUntil(() => Flying().Length == 2);
		Assert.True(Flying()[0].transform.position.x > -2);
		for (int i = 0; i < 100; i++) {
			// Splitting on the duck's name gives one more piece than the number of ducks drawn, so
			// at most 3 pieces means at most two ducks on screen.
			Assert.True(Run("wait 1").Split("Duck(Clone)").Length <= 3);
		}
		GameObject duck = Shoot(2);
		Assert.True(duck.rigidbody.useGravity);
		Assert.Equal(1, PlayerInputLevel2.score);
		WaitUntil(() => !Engine.scene.Contains(duck));
		WaitUntil(() => Flying().Length == 2);
		int shots = PlayerInputLevel2.shots;
		Run("mouse 790 590");
		Run("click");
		// On level 2 a miss costs two shots.
		Assert.Equal(shots - 2, PlayerInputLevel2.shots);
		WaitUntil(() => Application.loadedLevel == 4);
		Assert.Equal(new object[] { 11 }, HighScoreScript.CheckReturningPlayer("alice"));
	}

	[Fact]
	public void TenPointsInLevelThreeWinTheGameOnce() {
		Menu("alice");
		Load(3);
		Play(10, 2);
		Assert.Contains("label \"Your total score was:30\"", Run("wait 1"));
		Assert.Equal(new object[] { 30 }, HighScoreScript.CheckReturningPlayer("alice"));
	}

	[Fact]
	public void TheEndScreenShowsTheHighestScore() {
		HighScoreScript.AddScore("alice", 12);
		HighScoreScript.AddScore("alice", 4);
		Menu("alice");
		Engine.Load(4);
		// The end screen shows the higher of the two saved scores, 12 rather than 4.
		Assert.Contains("label \"Your total score was:12\"\nbutton \"Back to main menu\"\nbutton \"Quit Game\"", Run("wait 1"));
		Assert.Contains("== level 0 ==", Run("press Back to main menu"));
		Engine.Load(4);
		Run("press Quit Game");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AReturningPlayerSeesTheirScores() {
		foreach (int score in new[] { 5, 30, 12 }) {
			HighScoreScript.AddScore("alice", score);
		}
		Run("type alice");
		Assert.Contains("label \"Username:\"\nlabel \"alice\"", Run("press Load Player"));
		Assert.Contains("label \"HighestScore:30\"", Run("press Highest Score!"));
		// Only three scores are saved, so the list is padded with zeros up to five entries.
		Assert.Contains("label \"Top 5 scores\"\nlabel \"1. 30\"\nlabel \"2. 12\"\nlabel \"3. 5\"\nlabel \"4. 0\"\nlabel \"5. 0\"", Run("press Top 5"));
		Assert.Contains("== level 1 ==", Run("press Play Game!!"));
	}
}
