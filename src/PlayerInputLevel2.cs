/*
 * Drives the level's crosshair. Each frame it follows the mouse in world space, and a left click
 * tests every duck and any power-up against the object tagged Aim, in screen pixels. A duck hit
 * refills shots and drops the duck under gravity, a power-up hit slows time or fires side bullets,
 * and anything else costs a shot. Score, shots and fly-aways are static, so other scripts can read
 * and change them. Three fly-aways end the level.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerInputLevel2 : MonoBehaviour
{
	public float mousex = 0f;

	public float mousey = 0f;

	public int aimSpeed = 0;

	/// <summary>
	/// Static, so one value is shared by every instance and keeps its value across scene loads
	/// until Start resets it.
	/// </summary>
	public static int score = 0;

	public static int flewaway = 0;

	public static int shots = 0;

	public GameObject duckbeingshot = null;

	public UnityScript.Lang.Array ducks = new UnityScript.Lang.Array();

	public GameObject aim = null;

	public Material deadducklanding = null;

	public Material deathpoint = null;

	public Material[] materials = new Material[2];

	public Rigidbody sidebullet = null;

	public Rigidbody tempsidebullet = null;

	public bool paused = false;

	public GUISkin customSkin = null;

	public virtual void Start()
	{
		paused = false;
		// Start resets the shared counters, since static fields still hold the last play's values.
		PlayerInputLevel2.shots = 3;
		PlayerInputLevel2.score = 0;
		PlayerInputLevel2.flewaway = 0;
		aimSpeed = 30;
		Screen.showCursor = false;
		// materials[0] becomes the look of a duck that is shot.
		materials[0] = deadducklanding;
		materials[1] = deathpoint;
	}

	public virtual void Update()
	{
		// These are the screen edges in world units, used to keep this object inside the view.
		float leftbound = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
		float rightbound = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
		float topbound = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
		float bottombound = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;
		GameObject pwr;
		float dx;
		float dy;
		float ax;
		float ay;
		float pwrx;
		float pwry;
		int j;
		Vector3 position;
		if (!(transform.position.x >= leftbound))
		{
			position = transform.position;
			position.x = leftbound;
			transform.position = position;
		}
		if (!(transform.position.x <= rightbound))
		{
			position = transform.position;
			position.x = rightbound;
			transform.position = position;
		}
		if (!(transform.position.y >= bottombound))
		{
			position = transform.position;
			position.y = bottombound;
			transform.position = position;
		}
		if (!(transform.position.y <= topbound))
		{
			position = transform.position;
			position.y = topbound;
			transform.position = position;
		}
		position = transform.position;
		// The crosshair's x and y follow the mouse, and z is left unchanged.
		position.x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
		transform.position = position;
		position = transform.position;
		position.y = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
		transform.position = position;
		if (Input.GetMouseButtonDown(0))
		{
			// This copies the generator's static duck list, so the loop works on a snapshot.
			ducks = new UnityScript.Lang.Array(DuckGeneratorLevel2.ducks);
			aim = GameObject.FindGameObjectWithTag("Aim");
			pwr = GameObject.FindGameObjectWithTag("PowerUp");
			foreach (GameObject duck in ducks)
			{
				dx = Camera.mainCamera.WorldToScreenPoint(duck.transform.position).x;
				dy = Camera.mainCamera.WorldToScreenPoint(duck.transform.position).y;
				ax = Camera.mainCamera.WorldToScreenPoint(aim.transform.position).x;
				ay = Camera.mainCamera.WorldToScreenPoint(aim.transform.position).y;
				if (pwr != null)
				{
					pwrx = Camera.mainCamera.WorldToScreenPoint(pwr.transform.position).x;
					pwry = Camera.mainCamera.WorldToScreenPoint(pwr.transform.position).y;
				}
				else
				{
					// -1 stands for no power-up. The branch below also checks pwr, so these values
					// are never matched.
					pwrx = -1;
					pwry = -1;
				}
				if (PlayerInputLevel2.shots > 0)
				{
					// A duck is hit when its screen position lies within 20 pixels of the aim on
					// both axes, a 40 by 40 box. For example, an aim at (300,200) hits a duck at
					// (315,190).
					if (ax - 20 <= dx && ax + 20 >= dx && ay - 20 <= dy && ay + 20 >= dy)
					{
						PlayerInputLevel2.shots = 3;
						// The shared flag lets a hit score only while it is set, and every hit
						// clears it.
						if (DuckMovmentLevel2.isScorable)
						{
							PlayerInputLevel2.score++;
						}
						DuckMovmentLevel2.isScorable = false;
						// Turning kinematic off and gravity on hands the duck to physics, so it
						// falls.
						duck.rigidbody.useGravity = true;
						duck.rigidbody.isKinematic = false;
						duck.renderer.material = materials[0];
					}
					else if (pwr != null && ax - 20 <= pwrx && ax + 20 >= pwrx && ay - 20 <= pwry && ay + 20 >= pwry)
					{
						// The power-up's kind comes from its name prefix. Slow halves game speed
						// until pausing and resuming sets it back to 1.
						if (pwr.gameObject.name.StartsWith("Slow"))
						{
							Time.timeScale = 0.5f;
						}
						else if (pwr.gameObject.name.StartsWith("Laser"))
						{
							// Five bullets spawn at the right screen edge, at heights of 325, 390,
							// 455, 520 and 585 pixels (j times 65, for j from 5 to 9).
							for (j = 5; j < 10; j++)
							{
								tempsidebullet = Instantiate(sidebullet, transform.position, Quaternion.identity) as Rigidbody;
								position = tempsidebullet.gameObject.transform.position;
								position.x = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
								tempsidebullet.gameObject.transform.position = position;
								position = tempsidebullet.gameObject.transform.position;
								position.y = Camera.mainCamera.ScreenToWorldPoint(new Vector3(2, j * 65, 0)).y;
								tempsidebullet.gameObject.transform.position = position;
								position = tempsidebullet.gameObject.transform.position;
								// A screen point with z 4 maps to a depth 4 units in front of the
								// camera.
								position.z = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0, 0, 4)).z;
								tempsidebullet.gameObject.transform.position = position;
							}
						}
					}
					else
					{
						// This runs once for each duck this click misses when the power-up isn't
						// hit either.
						PlayerInputLevel2.shots--;
					}
				}
			}
		}
		// P toggles pause by stopping time. Resuming sets the speed to 1, which also ends a Slow
		// power-up.
		if (Input.GetKeyDown("p"))
		{
			if (paused)
			{
				Time.timeScale = 1;
				paused = false;
			}
			else
			{
				Time.timeScale = 0;
				paused = true;
			}
		}
		if (PlayerInputLevel2.flewaway == 3)
		{
			// The saved score adds ten for each scene index above 1. For example, loaded level 2
			// with score 4 saves 14.
			HighScoreScript.AddScore(MainMenuScript.username, (Application.loadedLevel - 1) * 10 + PlayerInputLevel2.score);
			Application.LoadLevel(4);
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = customSkin;
		GUI.Label(new Rect(50, 20, 75, 50), "Score:" + PlayerInputLevel2.score);
		GUI.Label(new Rect(50, 55, 75, 50), "Shots:" + PlayerInputLevel2.shots);
		GUI.Label(new Rect(50, 70, 100, 50), "FlewAway:" + PlayerInputLevel2.flewaway + "/3");
	}

	public virtual void Main()
	{
	}
}
