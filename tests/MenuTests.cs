/*
 * Runs the example in process on scripted input lines and checks the PlayerPrefs and Application
 * fields it leaves. Each test seeds PlayerPrefs through Prefs, then Run resets the Application
 * fields, redirects Console and invokes the example's entry point; these statics are shared, so
 * test parallelization is off.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {

	/// <summary>
	/// DeleteAll comes first, so keys from an earlier test or from PlayerPrefs.txt never leak into
	/// this one.
	/// </summary>
	static void Prefs (params (string key, int value)[] prefs) {
		PlayerPrefs.DeleteAll();
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
	}

	// runs the example on these input lines and returns what it printed
	static string Run (string input) {
		// These are reset because the example's loop stops once either is set, and a level name
		// left over would end it before any input is read.
		Application.loadedLevelName = Application.openedURL = null;
		Application.quitCalled = false;
		StringWriter output = new StringWriter();
		Console.SetIn(new StringReader(input));
		Console.SetOut(output);
		Assembly.Load("example").EntryPoint.Invoke(null, new object[] { new string[0] });
		return output.ToString();
	}

	[Theory]
	[InlineData(0)]
	[InlineData(200)]
	public void StartGameBeginsStageOne (int levelEndScore) {
		Prefs(("Level", 5), ("LevelEndScore", levelEndScore), ("Target", 300), ("isShield", 1), ("isBomb", 1), ("isBonus", 1));
		// A click at y 660 lands in the start rect, and the assertion expects every listed key
		// reset whatever level was stored.
		Run("click 400 660\n");
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Equal(new[] { 0, 1, 0, 50, 60, 0, 0, 0 }, new[] { "Score", "Level", "LevelEndScore", "Target", "TimeLimit", "isShield", "isBomb", "isBonus" }.Select(k => PlayerPrefs.GetInt(k, -1)));
	}

	[Theory]
	[InlineData(4, 0, false, false, false)]
	[InlineData(2, 230, false, false, false)]
	[InlineData(3, 230, true, false, false)]
	[InlineData(4, 230, true, false, true)]
	[InlineData(5, 230, true, true, false)]
	public void ContinueArmsByLevel (int level, int levelEndScore, bool shield, bool bomb, bool bonus) {
		Prefs(("Level", level), ("LevelEndScore", levelEndScore), ("Target", 120));
		Run("click 400 540\n");
		// With LevelEndScore 0 nothing is loaded and no Score is written; otherwise Score takes
		// LevelEndScore.
		Assert.Equal(levelEndScore > 0 ? "Main" : null, Application.loadedLevelName);
		Assert.Equal(new[] { shield, bomb, bonus }, new[] { "isShield", "isBomb", "isBonus" }.Select(PlayerPrefs.HasKey));
		Assert.Equal(levelEndScore > 0 ? levelEndScore : -1, PlayerPrefs.GetInt("Score", -1));
	}

	[Theory]
	[InlineData("click 400 900\n")]
	[InlineData("key Escape\n")]
	public void QuitKeepsOnlyTheGame (string input) {
		Prefs(("Level", 4), ("LevelEndScore", 230), ("HighScore", 900), ("Target", 120), ("Score", 230), ("isShield", 1), ("HighScore1score", 70));
		Run(input);
		Assert.True(Application.quitCalled);
		Assert.Null(Application.loadedLevelName);
		Assert.Equal(new[] { 4, 230, 900, 120, 70 }, new[] { "Level", "LevelEndScore", "HighScore", "Target", "HighScore1score" }.Select(k => PlayerPrefs.GetInt(k)));
		// Quitting drops the run's Score and isShield but keeps progress and the high-score table.
		Assert.False(PlayerPrefs.HasKey("Score") || PlayerPrefs.HasKey("isShield"));
	}

	[Fact]
	public void RateUsOpensTheStorePage () {
		Prefs();
		Run("click 400 780\n");
		Assert.Equal("market://details?id=com.Company.ProductName", Application.openedURL);
		Assert.Null(Application.loadedLevelName);
		Assert.False(Application.quitCalled);
	}

	[Fact]
	public void SaveHighScoreKeepsTheBestTen () {
		Prefs();
		// Ten entries fill the table; low 10 falls below all of them, top 99 pushes ann 50 out,
		// and ties keep the earlier name first.
		Run("score ann 50\nscore bob 70\nscore cy 70\n" + string.Concat(Enumerable.Range(1, 7).Select(i => $"score d{i} 60\n")) + "score low 10\nscore top 99\n");
		Assert.Equal("top bob cy d1 d2 d3 d4 d5 d6 d7", string.Join(" ", Enumerable.Range(1, 10).Select(i => PlayerPrefs.GetString("HighScore" + i + "name"))));
		Assert.False(PlayerPrefs.HasKey("HighScore11score"));
	}

	[Fact]
	public void HighScoreStartListsBestFirst () {
		Prefs();
		Run("score ann 50\nscore bob 70\nscore cy 70\n");
		// A second run with no input only sends Start, which lists the table the first run saved.
		string[] lines = Run("").Split('\n');
		Assert.Equal(new[] { "Name: bob           Score: 70", "Name: cy           Score: 70", "Name: ann           Score: 50" }, lines.Where(l => l.StartsWith("Name: ")));
	}
}
