using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each part of the game played as a player plays it, through the host's frame loop, on a fresh PlayerPrefs file.
public class GameTests {
	/// <summary>
	/// xUnit builds a new class instance for each test, so every test gets its own empty temp file,
	/// and loading it yields no stored values.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();
	Host host;

	/// <summary>
	/// Calling this again mid-test acts as a restart on the same prefs file: the constructor
	/// reloads the stored values and resets the screen size, Time.deltaTime and
	/// Application.quitting.
	/// </summary>
	void Launch() { host = new Host(prefs); }

	static bool Drawn(string text, string name) { return GUI.drawn.Any(d => d.text == text && d.name == name); }

	static List<string> Texts(string name) { return GUI.drawn.Where(d => d.name == name).Select(d => d.text).ToList(); }

	/// <summary>
	/// GUI rects and Host.Frame both count y from the top, so the centre falls inside
	/// Rect.Contains; a rect at (100, 200) sized 50 by 40 is tapped at (125, 220).
	/// </summary>
	void Tap(Rect r) { host.Frame(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0)); }

	/// <summary>
	/// Throws when the last frame drew no match.
	/// </summary>
	void Tap(string text, string name) { Tap(GUI.drawn.Last(d => d.text == text && d.name == name).rect); }

	/// <summary>
	/// 480 frames before the Play button is sought and 240 after.
	/// </summary>
	void ToOperationPage() { host.Wait(8); Tap("Play", "playButtonStyle"); host.Wait(4); }

	void Home() { Tap("resetIcon", "homeButtonStyle"); }

	// Starts a game, dismissing the first game's help where it shows.
	void StartGame(string operation) {
		// The operation buttons carry no text and are told apart by style name.
		Tap("", operation);
		// Checks the frame drawn right after the tap.
		if (Drawn("OK", "playButtonStyle")) {
			Tap("OK", "playButtonStyle");
		}
	}

	/// <summary>
	/// Single throws unless exactly one of the two styles was drawn, so this reads the value both
	/// in play and on the game-over page.
	/// </summary>
	static long Shown() { return long.Parse(GUI.drawn.Single(d => d.name == "goalNumStytle" || d.name == "gameOverNumStyle").text); }

	static long Target() { return long.Parse(Texts("goalScoreStyle").Single().Substring("Target : ".Length)); }

	static List<(Rect rect, int value)> Tiles() { return GUI.drawn.Where(d => d.name == "numStyle").Select(d => (d.rect, int.Parse(d.text))).ToList(); }

	/// <summary>
	/// Any other style is taken as division, which truncates toward zero on long.
	/// </summary>
	static long Apply(string operation, long value, int tile) {
		switch (operation) {
		case "plusIconStyle": return value + tile;
		case "minusIconStyle": return value - tile;
		case "multiplyIconStyle": return value * tile;
		default: return value / tile;
		}
	}

	// Taps a set of tiles that brings the shown value to the target, and returns the tiles left.
	List<(Rect rect, int value)> Solve(string operation) {
		// Tries every non-empty subset of tiles as a bitmask, applying its tiles in list order.
		// With 3 tiles the masks run from 1 to 7, and mask 5 picks tiles 0 and 2. It stops at the
		// first subset that reaches the target.
		List<(Rect rect, int value)> tiles = Tiles();
		long start = Shown(), target = Target();
		for (int set = 1; set < 1 << tiles.Count; set++) {
			List<(Rect rect, int value)> chosen = tiles.Where((tile, i) => (set >> i & 1) == 1).ToList();
			if (chosen.Aggregate(start, (value, tile) => Apply(operation, value, tile.value)) == target) {
				chosen.ForEach(tile => Tap(tile.rect));
				// Except compares the (rect, value) tuples by value.
				return tiles.Except(chosen).ToList();
			}
		}
		throw new InvalidOperationException("no set of tiles reaches " + target);
	}

	[Fact]
	public void FirstStartStoresDefaultsAndPlayOpensTheOperationPage() {
		Launch();
		Assert.Equal(1, PlayerPrefs.GetInt("DIFFTYPE"));
		Assert.Equal(1, PlayerPrefs.GetInt("GAMETIMERMODE"));
		// Four seconds in, the title page has not yet drawn its Play button.
		host.Wait(4);
		Assert.False(Drawn("Play", "playButtonStyle"));
		ToOperationPage();
		foreach (string operation in new[] { "plusIconStyle", "minusIconStyle", "multiplyIconStyle", "divideIconStyle" }) {
			Assert.True(Drawn("", operation));
		}
		Assert.Equal(new[] { "Easy", "Medium", "Hard" }, Texts("diffTextStyle"));
	}

	[Fact]
	public void RemoveAdsOpensTheStorePageAndExitQuits() {
		Launch();
		host.Wait(8);
		// Console output is captured to see what OpenURL printed, and restored in finally so a
		// failed tap doesn't leave later output redirected.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			Tap("Remove Ads", "removeAdsStyle");
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("open https://play.google.com/store/apps/details?id=", output.ToString());
		Assert.False(Application.quitting);
		Tap("Exit", "removeAdsStyle");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void DifficultyIsStoredShownAndGivesHardMoreTiles() {
		Launch();
		ToOperationPage();
		foreach ((string label, int stored) in new[] { ("Medium", 2), ("Hard", 3) }) {
			Tap(label, "diffTextStyle");
			Assert.Equal(stored, PlayerPrefs.GetInt("DIFFTYPE"));
			// The selected-state texture must be drawn on exactly the rect of the tapped label.
			Rect r = GUI.drawn.Last(d => d.text == label).rect;
			Assert.Equal("diffButtonSel", GUI.drawn.Single(d => d.kind == "DrawTexture" && d.rect.Equals(r)).name);
		}
		StartGame("plusIconStyle");
		int hardTiles = Tiles().Count;
		Home();
		ToOperationPage();
		Tap("Easy", "diffTextStyle");
		StartGame("plusIconStyle");
		Assert.True(hardTiles > Tiles().Count);
	}

	[Fact]
	public void CountdownSwitchIsStoredShownAndHidesTheMeter() {
		Launch();
		ToOperationPage();
		// Tapping the "on" image switches the countdown off and stores 0; the tap after it stores
		// 1 again.
		Tap("", "timerOnTex");
		Assert.Equal(0, PlayerPrefs.GetInt("GAMETIMERMODE"));
		Tap("", "timerOffTex");
		Assert.Equal(1, PlayerPrefs.GetInt("GAMETIMERMODE"));
		Assert.True(Drawn("", "timerOnTex"));
		Tap("", "timerOnTex");
		Assert.True(Drawn("", "timerOffTex"));
		StartGame("plusIconStyle");
		Assert.NotEmpty(Tiles());
		// With the countdown off, no meter is drawn during play.
		Assert.Empty(Texts("gameTimerColor"));
	}

	[Fact]
	public void OperationPageHelpOpensAndClosesAndBackReturnsToTitle() {
		Launch();
		ToOperationPage();
		Tap("", "helpButtonStyle");
		Assert.StartsWith("Select a math operation", Texts("helpTextStyle").Single());
		Assert.False(Drawn("", "plusIconStyle"));
		Tap("OK", "playButtonStyle");
		Assert.Empty(Texts("helpTextStyle"));
		Assert.True(Drawn("", "timerOnTex"));
		Assert.True(Drawn("", "plusIconStyle"));
		Tap("", "backIconStyle");
		host.Wait(2);
		Assert.True(Drawn("Play", "playButtonStyle"));
		Assert.False(Drawn("", "plusIconStyle"));
	}

	[Fact]
	public void FirstGameHelpHoldsTilesBackUntilOkAndShowsOnlyOnce() {
		Launch();
		ToOperationPage();
		Tap("", "plusIconStyle");
		// A full second of frames still shows no tiles while the help is open.
		host.Wait(1);
		Assert.Empty(Tiles());
		Assert.Single(Texts("helpTextStyle"));
		Tap("OK", "playButtonStyle");
		Assert.NotEmpty(Tiles());
		foreach (bool restart in new[] { false, true }) {
			Home();
			if (restart) {
				Launch();
			}
			ToOperationPage();
			Tap("", "minusIconStyle");
			Assert.NotEmpty(Tiles());
			Assert.Empty(Texts("helpTextStyle"));
		}
	}

	[Fact]
	public void EachOperationsLevelIsSolvedByTheRightTiles() {
		Launch();
		foreach (string operation in new[] { "plusIconStyle", "minusIconStyle", "multiplyIconStyle", "divideIconStyle" }) {
			ToOperationPage();
			StartGame(operation);
			long target = Target();
			List<(Rect rect, int value)> left = Solve(operation);
			host.Wait(0.5f);
			Assert.Equal(target, Shown());
			// A tap on a leftover tile after the target is reached must leave the value unchanged.
			Tap(left[0].rect);
			Assert.Equal(target, Shown());
			Assert.Contains("Score: 1", Texts("highscoresmallStyle"));
			// The score moves on from 1 to 2 once 1.1 seconds have passed after solving.
			host.Wait(1.1f);
			Assert.Contains("Score: 2", Texts("highscoresmallStyle"));
			Home();
		}
		// Hard division past level 45: ten tiles up to 11, whose product outgrows an int.
		ToOperationPage();
		Tap("Hard", "diffTextStyle");
		StartGame("divideIconStyle");
		for (int level = 1; level <= 130; level++) {
			// On hard division the shown value must equal the product of all tiles, accumulated in
			// long.
			Assert.Equal(Tiles().Aggregate(1L, (product, tile) => product * tile.value), Shown());
			Solve("divideIconStyle");
			host.Wait(1.6f);
		}
	}

	[Fact]
	public void ResetBringsBackTheStartingValueAndEveryTile() {
		Launch();
		ToOperationPage();
		StartGame("minusIconStyle");
		long start = Shown(), target = Target();
		List<(Rect rect, int value)> tiles = Tiles();
		(Rect rect, int value) wrong = tiles.First(t => start - t.value != target);
		Tap(wrong.rect);
		host.Wait(1);
		Assert.Equal(start - wrong.value, Shown());
		Assert.Equal(tiles.Count - 1, Tiles().Count);
		Tap("resetIcon", "resetStyle");
		Assert.Equal(start, Shown());
		Assert.Equal(tiles, Tiles());
	}

	[Fact]
	public void HomeLeavesTheGameAndStoresTheHighScore() {
		Launch();
		ToOperationPage();
		StartGame("multiplyIconStyle");
		Solve("multiplyIconStyle");
		host.Wait(2);
		Home();
		Assert.Equal(2, PlayerPrefs.GetInt("HIGHSCORE3EASY"));
		host.Wait(2);
		Assert.True(Drawn("Play", "playButtonStyle"));
		Assert.Empty(Tiles());
	}

	[Fact]
	public void RunningOutOfTimeShowsTheScoresAndKeepsTheHighScorePerOperationAndDifficulty() {
		Launch();
		ToOperationPage();
		StartGame("plusIconStyle");
		Solve("plusIconStyle");
		host.Wait(2);
		// At half the frame rate in play, Easy's full meter still lasts 20 seconds.
		Time.deltaTime = 2f / Host.FramesPerSecond;
		float seconds = 0;
		for (; Texts("gameOverTextStyle").Count == 0; seconds += Time.deltaTime) {
			Assert.True(seconds < 21);
			host.Frame();
		}
		Assert.True(seconds > 18);
		// Restored before the waits below. A failed assertion leaves it doubled, but the next
		// test's Launch resets it.
		Time.deltaTime = 1f / Host.FramesPerSecond;
		Assert.Equal("Score: 2", Texts("gameOverTextStyle").Single());
		Assert.Equal("High Score: 2", Texts("highScoreStyle").Single());
		host.Wait(3.1f);
		Assert.True(Drawn("Remove Ads", "removeAdsStyle"));
		Assert.Empty(Tiles());

		// Restarting on the same prefs file checks that high scores are kept per operation and
		// difficulty.
		Launch();
		foreach ((string difficulty, string operation, string highScore) in new[] { ("Easy", "plusIconStyle", "High Score: 2"), ("Easy", "minusIconStyle", "High Score: 1"), ("Medium", "plusIconStyle", "High Score: 1") }) {
			ToOperationPage();
			Tap(difficulty, "diffTextStyle");
			StartGame(operation);
			Assert.Contains(highScore, Texts("highscoresmallStyle"));
			Home();
		}
	}
}
