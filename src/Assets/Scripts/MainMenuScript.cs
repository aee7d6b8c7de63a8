using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	public string text;
	public GUISkin customskin;
	public static string username;

	// Use this for initialization
	void Start () {
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI () {
		GUI.skin = customskin;

		//Text label
		GUI.Label(new Rect(Screen.width/2-100, Screen.height/2, 100, 50), "Enter username:");
		
		//Text Input
		text = GUI.TextField(new Rect(Screen.width/2, Screen.height/2, 90, 25), text);

		//Play button
		if(GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2 + 30, 90, 50), "Play Game!!")
		   && text != null && text != string.Empty)
		{
			// Stored statically so scenes loaded later can read the name.
			username = text;
			Application.LoadLevel(1);
		}

		//Exit button
		if(GUI.Button(new Rect(Screen.width/2, Screen.height/2 + 30, 90, 50), "Exit Game"))
		{
			Application.Quit();
		}
		
		//Load level
		if(GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2 + 85, 190, 50), "Load Player"))
		{
			// Unlike Play, this copies the text without an empty check.
			username = text;
			Application.LoadLevel(5);
		}
	}
	
}
