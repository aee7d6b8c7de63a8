// The start: it plays the part of the Unity player. The scenes are not in the repo, so a builder for each
// level makes what that scene holds; level 0 is loaded, then each command read from standard input runs
// frames with that input and the screen is printed, until the input ends or the game quits.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Game {

	public static void Register() {
		Engine.levels[0] = () => Add("Menu").AddComponent<MainMenuScript>().text = "";
		Engine.levels[1] = () => Pond(1);
		Engine.levels[2] = () => Pond(2);
		Engine.levels[3] = () => Pond(3);
		Engine.levels[4] = () => Add("EndGame").AddComponent<EndGameScript>();
		Engine.levels[5] = () => Add("LoadUser").AddComponent<LoadUserScript>();
	}

	// Levels 1 to 3: the aim, the ducks, the power-ups and the ground
	static void Pond(int level) {
		GameObject camera = Add("Main Camera");
		camera.transform.position = new Vector3(0, 5, -10);
		camera.AddComponent<Camera>();
		GameObject aim = Add("Aim");
		aim.tag = "Aim";
		aim.AddComponent<Renderer>().material = new Material("Aim");
		GameObject bullet = Prefab("SideBullet", 1, 0.5f, false, false);
		bullet.AddComponent<SideBulletController>().deadDuck = new Material("DeadDuck");
		GameObject duck = Prefab("Duck", 1, 1, true, false);
		duck.tag = "Duck";
		if (level == 1) {
			PlayerInput input = aim.AddComponent<PlayerInput>();
			input.sidebullet = bullet.rigidbody;
			input.deadducklanding = new Material("DeadDuckLanding");
			input.deathpoint = new Material("DeathPoint");
			duck.AddComponent<DuckMovment>();
			Add("DuckGenerator").AddComponent<DuckGenerator>().duck = duck.rigidbody;
		} else {
			PlayerInputLevel2 input = aim.AddComponent<PlayerInputLevel2>();
			input.sidebullet = bullet.rigidbody;
			input.deadducklanding = new Material("DeadDuckLanding");
			input.deathpoint = new Material("DeathPoint");
			duck.AddComponent<DuckMovmentLevel2>();
			Add("DuckGenerator").AddComponent<DuckGeneratorLevel2>().duck = duck.rigidbody;
		}
		PowerUpGenerator powerUps = Add("PowerUpGenerator").AddComponent<PowerUpGenerator>();
		powerUps.slowPowerUp = PowerUp("SlowPowerUp");
		powerUps.laserPowerUp = PowerUp("LaserPowerUp");
		GameObject ground = Add("Ground");
		ground.transform.position = new Vector3(0, -2, 0);
		ground.size = new Vector3(40, 1, 0);
		ground.AddComponent<GroundController>().DeathPoint = Prefab("DeathPoint", 0, 0, true, false).rigidbody;
	}

	static GameObject Add(string name) {
		GameObject g = new GameObject(name);
		Engine.scene.Add(g);
		return g;
	}

	// Outside the scene until instantiated, with a blank material of its own name
	static GameObject Prefab(string name, float width, float height, bool kinematic, bool gravity) {
		GameObject g = new GameObject(name) { size = new Vector3(width, height, 0) };
		g.AddComponent<Renderer>().material = new Material(name);
		Rigidbody body = g.AddComponent<Rigidbody>();
		body.isKinematic = kinematic;
		body.useGravity = gravity;
		return g;
	}

	static Rigidbody PowerUp(string name) {
		GameObject g = Prefab(name, 1, 1, false, true);
		g.tag = "PowerUp";
		g.AddComponent<PowerUpController>();
		return g.rigidbody;
	}

	// Runs one command and returns the screen after it
	public static string Run(string command) {
		int level = Application.loadedLevel;
		string[] words = command.Split(' ', 2);
		string text = words.Length > 1 ? words[1] : "";
		int frames = 1;
		switch (words[0]) {
		case "mouse":
			string[] xy = text.Split(' ');
			Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
			break;
		case "click":
			Input.mouseDown = true;
			break;
		case "key":
			Input.keyDown = text;
			break;
		case "type":
			GUI.typed = text;
			break;
		case "press":
			GUI.pressed = text;
			break;
		case "wait":
			frames = int.Parse(text);
			break;
		default:
			return "unknown command: " + command + "\n\n";
		}
		for (int i = 0; i < frames && !Engine.quit; i++) {
			Engine.Frame();
		}
		// A level just loaded shows its first frame
		if (Application.loadedLevel != level && !Engine.quit) {
			Engine.Frame();
		}
		return Show();
	}

	static string Show() {
		StringBuilder screen = new StringBuilder("== level " + Application.loadedLevel + " ==\n");
		foreach (string drawn in GUI.drawn) {
			screen.Append(drawn + "\n");
		}
		foreach (GameObject g in Engine.scene.Where(g => g.renderer != null)) {
			Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
			screen.Append(g.name + " at " + (int)Math.Round(p.x) + "," + (int)Math.Round(p.y) + " " + g.renderer.material?.name + "\n");
		}
		return screen + "\n";
	}

	static void Main() {
		Register();
		Engine.Load(0);
		Console.Write(Run("wait 1"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Console.Write(Run(line));
		}
	}
}
