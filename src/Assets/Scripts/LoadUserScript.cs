/*
 * Shows the returning-player screen for the username set on the main menu. The two score buttons
 * set titlestring and the labeltop and labels flags. These persist across GUI passes, so the
 * chosen result stays drawn under the buttons. labeltop draws the title, and labels adds five
 * ranked rows from array.
 */
using UnityEngine;
using UnityScript.Lang;

public class LoadUserScript : MonoBehaviour {

	public GUISkin customskin;
	public string titlestring;
	public bool labels;
	public bool labeltop;
	/// <summary>
	/// Filled by the Top 5 button with the five-element result of GetTopFive, so the rows below can
	/// always read indices 0 to 4.
	/// </summary>
	public Array array = new Array();

	void Start ()
	{
		labels = false;
		labeltop = false;
		Screen.showCursor = false;
	}

	void Update ()
	{
	
	}

	void OnGUI ()
	{
		GUI.skin = customskin;
		
		//Label with text
		GUI.Label(new Rect(Screen.width/2-100, Screen.height/2, 100, 50), "Username:");
		
		// Display username from earlier text
		GUI.Label(new Rect(Screen.width/2, Screen.height/2, 90, 25), MainMenuScript.username);
		
		//Display highest score when button pressed
		if(GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2 + 30, 95, 50), "Highest Score!"))
		{
			int i = HighScoreScript.GetHighestScore(MainMenuScript.username);
			titlestring = "HighestScore:" + i;
			labeltop = true;
			// Clearing labels hides any earlier top-five rows, leaving only the highest-score
			// title.
			labels = false;
		}
		
		//Display top 5 scores button
		if(GUI.Button(new Rect(Screen.width/2, Screen.height/2 + 30, 90, 50), "Top 5"))
		{
			
			//Little convoluted but needed
			array = HighScoreScript.GetTopFive(MainMenuScript.username);

			titlestring = "Top 5 scores";
			labeltop = true;
			labels = true;
		}

		//Play game again
		if(GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2 + 85, 190, 50), "Play Game!!"))
		{
			// Loads scene 1, the same scene the main menu's Play button loads.
			Application.LoadLevel(1);
		}

		//Results and top 5 results
		if(labeltop)
		{
			GUI.Label(new Rect(Screen.width/2 - 50, Screen.height/2 + 135, 90, 50), titlestring);
			if(labels == true)
			{
				GUI.Label(new Rect(Screen.width/2 - 50, Screen.height/2 + 160, 90, 50), "1. " + array[0]);
				GUI.Label(new Rect(Screen.width/2 - 50, Screen.height/2 + 185, 90, 50), "2. " + array[1]);
				GUI.Label(new Rect(Screen.width/2 - 50, Screen.height/2 + 210, 90, 50), "3. " + array[2]);
				GUI.Label(new Rect(Screen.width/2 - 50, Screen.height/2 + 235, 90, 50), "4. " + array[3]);
				GUI.Label(new Rect(Screen.width/2 - 50, Screen.height/2 + 260, 90, 50), "5. " + array[4]);
			}
		}
	}
}
