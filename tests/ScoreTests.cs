/*
 * Checks the score store against a fresh temporary PlayerPrefs file. Test parallelization is
 * turned off for the whole assembly because these tests share static state.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScoreTests {

	public ScoreTests() {
		PlayerPrefs.path = Path.GetTempFileName();
	}

	[Fact]
	public void ScoresAreKeptInPlayerPrefsAndFoundAgain() {
		foreach (int score in new[] { 7, 30, -2, 12 }) {
			HighScoreScript.AddScore("alice", score);
		}
		Assert.Contains("alice\t", File.ReadAllText(PlayerPrefs.path));
		Assert.Equal(30, HighScoreScript.GetHighestScore("alice"));
		// The top five are sorted from high to low, the negative score included, and padded with
		// 0.
		Assert.Equal(new[] { 30, 12, 7, -2, 0 }, HighScoreScript.GetTopFive("alice"));
		Assert.Equal(new object[] { 7, 30, -2, 12 }, HighScoreScript.CheckReturningPlayer("alice"));
		// An unknown player has a highest score of 0 and no saved scores.
		Assert.Equal(0, HighScoreScript.GetHighestScore("bob"));
		Assert.Equal(0, HighScoreScript.CheckReturningPlayer("bob").length);
	}
}
