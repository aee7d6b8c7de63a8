/*
 * Keeps each username's scores as an int array in player preferences through PlayerPrefsX.
 * AddScore appends a score and rewrites the whole array. The readers load a fresh copy on each
 * call and sort it so the largest score comes first.
 */
using UnityEngine;
using UnityScript.Lang;

public class HighScoreScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void AddScore(string username, int score)
	{
		Array scorearray = new Array();

		scorearray = PlayerPrefsX.GetIntArray(username);

		scorearray.Push(score);

		int[] array = new int[scorearray.length];

		int j = 0;

		foreach(object i in scorearray)
		{
			array[j] = (int)i;
			j++;
		}

		PlayerPrefsX.SetIntArray(username, array);
	}

	public static int GetHighestScore(string player)
	{
		Array scorearray = new Array();

		scorearray = PlayerPrefsX.GetIntArray(player);

		if(scorearray.length > 0)
		{
			scorearray.Sort().Reverse();
		}

		else
		{
			// With no stored scores a single 0 is pushed, so index 0 can be read and the result is
			// 0.
			scorearray.Push(0);
		}

		return (int)scorearray[0];
	}

	public static int[] GetTopFive(string player)
	{
		Array scorearray = new Array();

		scorearray = PlayerPrefsX.GetIntArray(player);

		scorearray.Sort().Reverse();

		int[] returnarray = new int[5];

		for(var i = 0; i < 5; i++)
		{
			if(scorearray.length > i)
			{
				returnarray[i] = (int)scorearray[i];
			}

			else
			{
				// Slots past the stored count are filled with 0, so stored scores {7,3} give
				// {7,3,0,0,0}.
				returnarray[i] = 0;
			}
		}

		return returnarray;
	
	}

	public static Array CheckReturningPlayer(string player)
	{
		Array scorearray = new Array();
		
		scorearray = PlayerPrefsX.GetIntArray(player);

		return scorearray;
	}
}
