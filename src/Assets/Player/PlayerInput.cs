/*
 * Drives the crosshair, shooting, pause key and on-screen counters for DuckMovment ducks. On a
 * left click, the crosshair's screen position is compared with the first entry of
 * DuckGenerator.ducks and with any object tagged PowerUp, using a 40-pixel square around the aim.
 * A duck hit raises the shared static score and stops DuckMovment. A power-up hit slows time or
 * fires side bullets, and any other click costs a shot. Once three ducks have flown away, the
 * score is stored through HighScoreScript and scene 4 loads.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour {

	public float mousex;
	public float mousey;
	public int aimSpeed;
	/// <summary>
	/// These static counters are read by the duck scripts and OnGUI, and they are reset in Start
	/// each time the scene loads.
	/// </summary>
	public static int score;
	public static int flewaway;
	public static int shots;
	public GameObject duckbeingshot;
	public GameObject aim;
	public GameObject powerup;
	public Material deadducklanding;
	public Material deathpoint;
	/// <summary>
	/// Index 0 is the material put on a duck when it is hit; both slots are filled from the
	/// inspector fields in Start.
	/// </summary>
	public Material[] materials = new Material[2];
	public Rigidbody sidebullet;
	public Rigidbody tempsidebullet;
	public bool paused;
	public GUISkin customSkin;

	// Use this for initialization
	public virtual void Start() {
		paused = false;
		shots = 3;
		PlayerInput.score = 0;
		PlayerInput.flewaway = 0;
		aimSpeed = 30;
		// Hides the system cursor so that only the crosshair object shows.
		Screen.showCursor = false;
		materials[0] = deadducklanding;
		materials[1] = deathpoint;
	}

	// Update is called once per frame
	public virtual void Update() {
		float xmin = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
		float xmax = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
		float ymax = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
		float ymin = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;
		// Clamps the position left from the previous frame to the screen rectangle in world units.
		if (transform.position.x < xmin) {
			transform.position = new Vector3(xmin, transform.position.y, transform.position.z);
		}
		if (transform.position.x > xmax) {
			transform.position = new Vector3(xmax, transform.position.y, transform.position.z);
		}
		if (transform.position.y < ymin) {
			transform.position = new Vector3(transform.position.x, ymin, transform.position.z);
		}
		if (transform.position.y > ymax) {
			transform.position = new Vector3(transform.position.x, ymax, transform.position.z);
		}
		// Then places the crosshair at the mouse's world x and y, keeping its z.
		transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, transform.position.y, transform.position.z);
		transform.position = new Vector3(transform.position.x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, transform.position.z);
		if (Input.GetMouseButtonDown(0)) {
			// Always targets the first entry of DuckGenerator.ducks; Aim and PowerUp are looked up
			// by tag on every click.
			this.duckbeingshot = DuckGenerator.ducks[0];
			aim = GameObject.FindGameObjectWithTag("Aim");
			powerup = GameObject.FindGameObjectWithTag("PowerUp");
			float duckPosx = Camera.mainCamera.WorldToScreenPoint(duckbeingshot.transform.position).x;
			float duckPosy = Camera.mainCamera.WorldToScreenPoint(duckbeingshot.transform.position).y;
			float aimPosx = Camera.mainCamera.WorldToScreenPoint(aim.transform.position).x;
			float aimPosy = Camera.mainCamera.WorldToScreenPoint(aim.transform.position).y;
			float powerUpPosx;
			float powerUpPosy;
			if (powerup != null) {
				powerUpPosx = Camera.mainCamera.WorldToScreenPoint(powerup.transform.position).x;
				powerUpPosy = Camera.mainCamera.WorldToScreenPoint(powerup.transform.position).y;
			} else {
				// With no power-up both coordinates become -1, outside the screen; the y test
				// below also checks powerup for null, since an aim within 20 pixels of x = -1
				// would pass the x test alone.
				powerUpPosx = -1;
				powerUpPosy = -1;
			}
			// Clicks do nothing once shots reach 0, until a hit or a flown-away duck refills them.
			if (shots > 0) {
				// A hit needs the duck within 20 pixels of the aim on both axes: an aim at (300,
				// 200) hits a duck anywhere from (280, 180) to (320, 220).
				if (!(aimPosx - 20 > duckPosx) && !(aimPosx + 20 < duckPosx)) {
					if (!(aimPosy - 20 > duckPosy) && !(aimPosy + 20 < duckPosy)) {
						// A hit refills shots; clearing isScorable stops a second click on the
						// same falling duck from scoring again.
						shots = 3;
						if (DuckMovment.isScorable) {
							PlayerInput.score++;
						}
						DuckMovment.isScorable = false;
						DuckMovment.isMoving = false;
						// Turning gravity on and kinematic off hands the duck to physics so it
						// falls.
						duckbeingshot.rigidbody.useGravity = true;
						duckbeingshot.rigidbody.isKinematic = false;
						duckbeingshot.renderer.material = materials[0];
					} else {
						if (!(aimPosx - 20 > powerUpPosx) && !(aimPosx + 20 < powerUpPosx)) {
							if (powerup != null && !(aimPosy - 20 > powerUpPosy) && !(aimPosy + 20 < powerUpPosy)) {
								// The power-up kind comes from the prefix of its object name;
								// hitting a power-up costs no shot.
								if (powerup.gameObject.name.StartsWith("Slow")) {
									Time.timeScale = 0.5f;
								} else {
									if (powerup.gameObject.name.StartsWith("Laser")) {
										// i runs from 5 to 9, giving five bullets at the right
										// edge at screen heights 325, 390, 455, 520 and 585
										// pixels.
										for (int i = 5; i < 10; i++) {
											tempsidebullet = ((Rigidbody)(UnityEngine.Object.Instantiate(sidebullet, transform.position, Quaternion.identity)));
											Vector3 bulletPosition = tempsidebullet.gameObject.transform.position;
											bulletPosition.x = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
											bulletPosition.y = Camera.mainCamera.ScreenToWorldPoint(new Vector3(2, (i * 65), 0)).y;
											bulletPosition.z = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0, 0, 4)).z;
											tempsidebullet.gameObject.transform.position = bulletPosition;
										}
									}
								}
							} else {
								shots--;
							}
						} else {
							shots--;
						}
					}
				} else {
					// The duck was missed on x, so only a power-up hit avoids losing a shot; the
					// test and effects match the branch above.
					if (!(aimPosx - 20 > powerUpPosx) && !(aimPosx + 20 < powerUpPosx)) {
						if (powerup != null && !(aimPosy - 20 > powerUpPosy) && !(aimPosy + 20 < powerUpPosy)) {
							if (powerup.gameObject.name.StartsWith("Slow")) {
								Time.timeScale = 0.5f;
							} else {
								if (powerup.gameObject.name.StartsWith("Laser")) {
									for (int i = 5; i < 10; i++) {
										tempsidebullet = ((Rigidbody)(UnityEngine.Object.Instantiate(sidebullet, transform.position, Quaternion.identity)));
										Vector3 bulletPosition = tempsidebullet.gameObject.transform.position;
										bulletPosition.x = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
										bulletPosition.y = Camera.mainCamera.ScreenToWorldPoint(new Vector3(2, (i * 65), 0)).y;
										bulletPosition.z = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0, 0, 4)).z;
										tempsidebullet.gameObject.transform.position = bulletPosition;
									}
								}
							}
						} else {
							shots--;
						}
					} else {
						shots--;
					}
				}
			}
		}
		// P toggles pause by setting Time.timeScale; resuming sets it to 1, even if the slow
		// power-up had set 0.5.
		if (Input.GetKeyDown("p")) {
			if (this.paused) {
				Time.timeScale = 1;
				paused = false;
			} else {
				Time.timeScale = 0;
				paused = true;
			}
		}
		if (PlayerInput.flewaway >= 3) {
			// The recorded score adds 10 per scene index above 1: a score of 4 in scene 2 stores
			// (2 - 1) * 10 + 4 = 14.
			HighScoreScript.AddScore(MainMenuScript.username, ((Application.loadedLevel - 1) * 10 + PlayerInput.score));
			Application.LoadLevel(4);
		}
	}

	public virtual void OnGUI() {
		GUI.skin = customSkin;
		GUI.Label(new Rect(50, 20, 75, 50), ("Score:" + PlayerInput.score));
		GUI.Label(new Rect(50, 55, 75, 50), ("Shots:" + PlayerInput.shots));
		// Shows flown-away ducks against the limit of 3 that Update checks.
		GUI.Label(new Rect(50, 70, 100, 50), ("FlewAway:" + PlayerInput.flewaway + "/3"));
	}
}
