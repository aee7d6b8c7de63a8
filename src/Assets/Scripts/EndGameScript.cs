/*
 * Shows the end screen. On every GUI pass it reads the best stored score for the username chosen
 * on the main menu and offers buttons to return to scene 0 or quit.
 */
using UnityEngine;

public class EndGameScript : MonoBehaviour {

	public GUISkin customskin;

	// Use this for initialization
	void Start () {
		Screen.showCursor = false;	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnGUI () {
		GUI.skin = customskin;

		// This is looked up again on each GUI call, and with no stored scores it comes back as 0.
		int score = HighScoreScript.GetHighestScore(MainMenuScript.username);
		GUI.Label(new Rect(Screen.width/2 - 100, Screen.height/2, 190, 50), "Your total score was:" + score);

		if(GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2 + 30, 190, 50), "Back to main menu"))
		{
			Application.LoadLevel(0);
		}
		
		if(GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2 + 85, 190, 50), "Quit Game"))
		{
			Application.Quit();
		}
	}
}
