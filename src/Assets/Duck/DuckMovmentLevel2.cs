/*
 * Uses the same bouncing flight, but the speed depends on the scene: 10 units per second in scene
 * index 3 and 6 elsewhere. Scripted movement stops once this duck's rigidbody has gravity enabled,
 * and physics then drives it. When PlayerInputLevel2.score reaches 10, the script loads the next
 * scene. In scene 3 it first records the high score and clears the score, then loads scene 4.
 */
using UnityEngine;

public class DuckMovmentLevel2 : MonoBehaviour {

	public float rightmost;
	public float leftmost;
	public float topmost;
	public float botmost;
	public bool check;
	public static bool isMoving;
	public static bool isScorable;
	private float duckSpeed;
	public float amountToMoveHorizontal;

	// Use this for initialization
	public virtual void Start() {
		DuckMovmentLevel2.isMoving = true;
		if (Application.loadedLevel == 3) {
			duckSpeed = 10;
		} else {
			duckSpeed = 6;
		}
		check = true;
		DuckMovmentLevel2.isScorable = true;
	}

	// Update is called once per frame
	public virtual void Update() {
		leftmost = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
		rightmost = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
		topmost = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
		botmost = Camera.main.ScreenToWorldPoint(new Vector3(0, (Screen.height - 300), 0)).y;
		float deadpoint = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;
		if (transform.position.y >= topmost) {
			check = false;
		} else if (transform.position.y <= botmost) {
			check = true;
		}
		if (DuckMovmentLevel2.isMoving) {
			// Skipped once gravity is enabled, so Translate does not override the rigidbody's
			// fall.
			if (this.rigidbody.useGravity != true) {
				if (check) {
					amountToMoveHorizontal = duckSpeed * Time.deltaTime;
					transform.Translate((Vector3.left * -1) * amountToMoveHorizontal, Space.World);
					transform.Translate((Vector3.up * 1) * amountToMoveHorizontal, Space.World);
				} else {
					amountToMoveHorizontal = duckSpeed * Time.deltaTime;
					transform.Translate((Vector3.left * -1) * amountToMoveHorizontal, Space.World);
					transform.Translate((Vector3.up * -1) * amountToMoveHorizontal, Space.World);
				}
			}
		}
		if (PlayerInputLevel2.score >= 10) {
			if (Application.loadedLevel == 3) {
				// The stored score adds 10 per scene index above 1: in scene 3 with a score of 10
				// it records (3 - 1) * 10 + 10 = 30.
				HighScoreScript.AddScore(MainMenuScript.username, ((Application.loadedLevel - 1) * 10 + PlayerInputLevel2.score));
				// The score is static and survives the scene load, so it is cleared here.
				PlayerInputLevel2.score = 0;
				Application.LoadLevel(4);
			} else {
				Application.LoadLevel((Application.loadedLevel + 1));
			}
		}
		// deadpoint is the world y of the bottom screen edge; the duck is destroyed once its
		// position passes below it.
		if ((transform.position.y < deadpoint)) {
			Destroy(this.gameObject);
		}
	}

	public virtual void OnBecameInVisible() {
		Destroy(this.gameObject);
	}
}
