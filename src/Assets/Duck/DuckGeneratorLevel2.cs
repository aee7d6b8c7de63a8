/*
 * Adds ducks only while fewer than two objects are tagged "Duck", and removes ducks that pass the
 * right edge of the screen. Each frame it refreshes the shared ducks array by tag. It spawns a
 * duck at the left screen edge when there is none, or when the lone duck has moved past x = -2.
 * Each new duck is marked scorable through DuckMovmentLevel2. Ducks past the right edge are
 * destroyed and counted in PlayerInputLevel2.flewaway, and PlayerInputLevel2.shots is refilled.
 */
using UnityEngine;

public class DuckGeneratorLevel2 : MonoBehaviour {

	public Rigidbody duck;
	public Rigidbody tempduck;
	/// <summary>
	/// Static so other scripts can read the current ducks; it is a snapshot taken each frame, so a
	/// duck spawned this frame is not in it until the next.
	/// </summary>
	public static GameObject[] ducks;

	// Use this for initialization
	public virtual void Start() {
		// Restores normal time speed when the scene starts, since pausing and the slow power-up
		// change Time.timeScale.
		Time.timeScale = 1;
	}

	// Update is called once per frame
	public virtual void Update() {
		float leftMost = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
		float rightMost = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
		float topMost = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
		float botMost = Camera.main.ScreenToWorldPoint(new Vector3(0, (Screen.height - 300), 0)).y;
		DuckGeneratorLevel2.ducks = GameObject.FindGameObjectsWithTag("Duck");
		if (DuckGeneratorLevel2.ducks.Length < 2) {
			if (DuckGeneratorLevel2.ducks.Length == 1) {
				GameObject readyToGo = DuckGeneratorLevel2.ducks[0];
				// The second duck waits until the first has moved past x = -2, which keeps the two
				// spaced apart.
				if (!(readyToGo.transform.position.x <= -2)) {
					tempduck = ((Rigidbody)(UnityEngine.Object.Instantiate(this.duck, transform.position, Quaternion.identity)));
					Vector3 duckPosition = tempduck.gameObject.transform.position;
					duckPosition.x = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
					// Random.Range with int arguments excludes the upper bound, so the start
					// height is a whole number from 0 to 10.
					int yStartPosition = UnityEngine.Random.Range(0, 11);
					duckPosition.y = yStartPosition;
					// The z comes from a screen point at depth 4, the same depth used when placing
					// side bullets.
					duckPosition.z = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0, 0, 4)).z;
					tempduck.gameObject.transform.position = duckPosition;
					DuckMovmentLevel2.isScorable = true;
				}
			} else {
				tempduck = ((Rigidbody)(UnityEngine.Object.Instantiate(this.duck, transform.position, Quaternion.identity)));
				Vector3 duckPosition = tempduck.gameObject.transform.position;
				duckPosition.x = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
				int yStartPosition = UnityEngine.Random.Range(0, 11);
				duckPosition.y = yStartPosition;
				duckPosition.z = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0, 0, 4)).z;
				tempduck.gameObject.transform.position = duckPosition;
				DuckMovmentLevel2.isScorable = true;
			}
		}
		foreach (GameObject i in DuckGeneratorLevel2.ducks) {
			// Uses the snapshot taken above; a duck beyond the right edge counts as flown away,
			// and shots are refilled to 3.
			if (!(i.transform.position.x <= rightMost)) {
				UnityEngine.Object.Destroy(i);
				PlayerInputLevel2.flewaway++;
				PlayerInputLevel2.shots = 3;
			}
		}
	}
}
