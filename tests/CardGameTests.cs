/*
 * Tests of the card game's menu scene, each opening it with Start (sometimes with key=value
 * strings such as "Difficulty=2") and then driving it through Do command strings like click,
 * press, key, wait, send and screen. Some tests search the text that Do returns. After the
 * commands, the tests read positions with X, visibility with Shown, textures, PlayerPrefs values,
 * Time.timeScale and Engine.quitting. X of 0 marks a page on screen and -1 one moved off to the
 * left. The 1.5-second waits after a page change come before any position is read.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// The card game's menus, game pause and decor, as a player runs them through the example.
public class CardGameTests {
	/// <summary>
	/// Expected x of the board-size tick, indexed by x - 2 for a board of x by x + 1; the default
	/// 4x5 board reads sizeX[2], 0.5660909.
	/// </summary>
	static readonly float[] sizeX = { 0.169354f, 0.3687459f, 0.5660909f, 0.7621318f, 0.959612f };
	/// <summary>
	/// Indexed by difficulty - 1, so difficulty 2 maps to mediumActive.
	/// </summary>
	static readonly string[] marks = { "easyActive", "mediumActive", "hardActive" };

	/// <summary>
	/// Page changes are only checked after this 1.5-second wait.
	/// </summary>
	static void ClassicOpen() => Do("click ClassicButton", "wait 1.5");
	static void OnlyMark(int difficulty) {
		// Exactly one mark may show: for difficulty 2 this expects easyActive false, mediumActive
		// true and hardActive false.
		for (int i = 0; i < 3; i++) Assert.Equal(i == difficulty - 1, Shown(marks[i]));
	}

	[Fact]
	public void ClassicPageSlidesInAndBack() {
		Start("Difficulty=2");
		ClassicOpen();
		Assert.Equal(0, X("ClassicMenu"));
		Assert.Equal(-1, X("MainMenu"));
		Assert.False(Shown("ClassicButton"));
		Assert.False(Get("Title").guiText.enabled);
		OnlyMark(2);
		Do("key Escape", "wait 1.5");
		Assert.Equal(0, X("MainMenu"));
		Assert.Equal(-1, X("ClassicMenu"));
		Assert.True(Shown("ClassicButton"));
		ClassicOpen();
		Do("click backButtonclassic", "wait 1.5");
		Assert.Equal(0, X("MainMenu"));
		// Escape on the classic page goes back instead of quitting, unlike on the main page in
		// EscapeOnMainPageQuits.
		Assert.False(Engine.quitting);
	}

	[Fact]
	public void HighScorePageAndPumpkinSlide() {
		Start();
		Do("click HighScoreButton", "wait 1.5");
		Assert.Equal(0, X("HighScore"));
		Assert.Equal(-1, X("PumpkinObject"));
		Do("click backButtonHighScore", "wait 1.5");
		Assert.Equal(-1, X("HighScore"));
		Assert.Equal(0, X("PumpkinObject"));
		Do("click HighScoreButton", "wait 1.5", "key Escape", "wait 1.5");
		Assert.Equal(0, X("MainMenu"));
		Assert.Equal(0, X("PumpkinObject"));
		// back() by message slides the same way and marks the high-score page, so Escape goes back.
		Do("send HighScoreButton back MainMenu", "wait 1.5");
		Assert.Equal(-1, X("PumpkinObject"));
		Do("key Escape", "wait 1.5", "click HighScoreButton", "wait 1.5", "send backButtonHighScore back HighScore", "wait 1.5");
		Assert.Equal(0, X("PumpkinObject"));
		Assert.Equal(0, X("MainMenu"));
		Assert.False(Engine.quitting);
	}

	[Fact]
	public void EscapeOnMainPageQuits() {
		Start();
		// Do returns the printed output, so the quit message is found in it.
		Assert.Contains("Quitting1", Do("key Escape", "show"));
		Assert.True(Engine.quitting);
	}

	[Fact]
	public void BoardSizeIsSavedAndTicked() {
		Start();
		// A Start with no arguments leaves a 4 by 5 board saved.
		Assert.Equal(4, PlayerPrefs.GetInt("amountCardsX"));
		Assert.Equal(5, PlayerPrefs.GetInt("amountCardsZ"));
		ClassicOpen();
		Assert.Equal(sizeX[2], X("activeBoardSize"), 4);
		for (int x = 2; x <= 6; x++) {
			Do("click size" + x + "x" + (x + 1), "wait 0.5");
			Assert.Equal(x, PlayerPrefs.GetInt("amountCardsX"));
			Assert.Equal(x + 1, PlayerPrefs.GetInt("amountCardsZ"));
			// The tick may stop up to 0.01 short of its target after the 0.5-second wait, but may
			// overshoot it by no more than 0.0001.
			Assert.InRange(X("activeBoardSize"), sizeX[x - 2] - 0.01f, sizeX[x - 2] + 0.0001f);
		}
		// A saved 6 by 7 board makes the classic page open with the tick already at sizeX[4].
		Start("amountCardsX=6", "amountCardsZ=7");
		ClassicOpen();
		Assert.Equal(sizeX[4], X("activeBoardSize"), 4);
	}

	[Fact]
	public void HoldingBoardSizeMenuShowsTheLabels() {
		Start();
		ClassicOpen();
		Do("press boardSizeMenu");
		// Enumerable.Range(2, 5) yields 2 through 6, one label per board size.
		Assert.All(Enumerable.Range(2, 5), x => Assert.True(Shown("boardSize" + x)));
	}

	[Fact]
	public void DifficultyIsSavedAndMarked() {
		Start();
		ClassicOpen();
		string[] buttons = { "easyButton", "mediumButton", "hardButton" };
		// Each pick in the order 3, 1, 2 differs from the mark shown before it, and the last pick,
		// medium, must survive leaving and reopening the page.
		foreach (int d in new[] { 3, 1, 2 }) {
			Do("click " + buttons[d - 1], "wait 0.3");
			Assert.Equal(d, PlayerPrefs.GetInt("Difficulty"));
			OnlyMark(d);
		}
		Do("key Escape", "wait 1.5");
		ClassicOpen();
		OnlyMark(2);
	}

	[Fact]
	public void ThemeIsPickedOrCancelled() {
		Start();
		// Start leaves FirstStart at 1 and theme 3 chosen, with the theme button showing button3.
		Assert.Equal(1, PlayerPrefs.GetInt("FirstStart"));
		Assert.Equal(3, PlayerPrefs.GetInt("ThemeSet"));
		Assert.Equal("button3", Texture("ThemeSetButton"));
		ClassicOpen();
		Do("click ThemeSetButton", "wait 0.3");
		Assert.False(Shown("StartButton"));
		Assert.All(new[] { "themeSet1", "themeSet2", "themeSet3" }, o => Assert.True(Shown(o) && On<themeSetSelect>(o)));
		Do("key Escape", "wait 0.3");
		Assert.Equal(3, PlayerPrefs.GetInt("ThemeSet"));
		Assert.False(Shown("themeSet2"));
		Assert.True(Shown("StartButton"));
		Do("click ThemeSetButton", "wait 0.3", "click themeSet2", "wait 0.3");
		Assert.Equal(2, PlayerPrefs.GetInt("ThemeSet"));
		Assert.False(Shown("themeSet1"));
		Assert.True(Shown("StartButton") && On<startGameButton>("StartButton"));
		Assert.Equal("button2", Texture("ThemeSetButton"));
		// Picking a theme also moves the difficulty mark to easy.
		OnlyMark(1);
	}

	[Fact]
	public void HighScoresStepThroughModes() {
		// Scores are comma-separated. A mode with three saved scores prints three lines, each
		// ending in a newline. A mode with none prints five zero lines with no final newline.
		Start("Scores2=300,224,149", "Scores4=1000,750,500,499,1", "Scores6=2100,1600");
		Do("click HighScoreButton", "wait 1.5");
		Assert.Equal("1... 300\n2... 224\n3... 149\n", Get("HighScores").guiText.text);
		Assert.Equal("symbol2x3", Texture("Highscore_ModeSymbol"));
		// Only some scores get a star image: of 300, 224 and 149 the first two do, and in the 4x5
		// mode only the first three of five.
		Assert.Equal(new[] { "stars3", "stars1" }, new[] { 1, 2 }.Select(i => Texture("highscore_stars" + i)));
		Assert.All(new[] { 3, 4, 5 }, i => Assert.False(Shown("highscore_stars" + i)));
		Do("click nextHighscore", "wait 0.3");
		Assert.Equal("1... 0\n2... 0\n3... 0\n4... 0\n5... 0", Get("HighScores").guiText.text);
		Assert.All(Enumerable.Range(1, 5), i => Assert.False(Shown("highscore_stars" + i)));
		Do("click nextHighscore", "wait 0.3");
		Assert.Equal("symbol4x5", Texture("Highscore_ModeSymbol"));
		Assert.Equal(new[] { "stars3", "stars2", "stars1" }, new[] { 1, 2, 3 }.Select(i => Texture("highscore_stars" + i)));
		Assert.False(Shown("highscore_stars4"));
		// Three steps back from the 4x5 mode land on 6x7, so the modes wrap around.
		Do("click lastHighscore", "wait 0.3", "click lastHighscore", "wait 0.3", "click lastHighscore", "wait 0.3");
		Assert.Equal("symbol6x7", Texture("Highscore_ModeSymbol"));
		Assert.Equal("1... 2100\n2... 1600\n", Get("HighScores").guiText.text);
	}

	[Fact]
	public void StartButtonLoadsGame() {
		Start();
		ClassicOpen();
		Do("click StartButton");
		Assert.NotNull(GameObject.Find("CardControl"));
		// Starting the game replaces the menu scene: CardControl appears and ClassicMenu is gone.
		Assert.Null(GameObject.Find("ClassicMenu"));
	}

	[Fact]
	public void PauseMenuPausesAndLeaves() {
		Start();
		ClassicOpen();
		Do("click StartButton", "click PauseButton");
		string[] menu = { "PauseBackground", "ButtonMenu", "ButtonReplay", "ButtonResume" };
		// Pausing stops scaled time and switches off card selection while the menu's buttons are
		// on.
		Assert.Equal(0, Time.timeScale);
		Assert.All(menu, o => Assert.True(Shown(o)));
		Assert.False(On<cardSelection>("CardControl"));
		Assert.True(On<menuButton>("ButtonMenu") && On<reloadButton>("ButtonReplay") && On<resumeButton>("ButtonResume"));
		// Each way of resuming is followed by a new pause, so the next loop pass and the replay
		// both start paused.
		foreach (string resume in new[] { "click ButtonResume", "key Escape" }) {
			Do(resume);
			Assert.Equal(1, Time.timeScale);
			Assert.All(menu, o => Assert.False(Shown(o)));
			Assert.True(On<cardSelection>("CardControl") && On<pauseButton>("PauseButton"));
			Assert.False(On<resumeButton>("ButtonResume"));
			Do("click PauseButton");
		}
		GameObject old = Get("CardControl");
		Do("click ButtonReplay");
		Assert.Equal(1, Time.timeScale);
		// Replay gives a new CardControl object, and time runs again.
		Assert.NotSame(old, Get("CardControl"));
		Do("click PauseButton", "click ButtonMenu", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, X("ClassicMenu"));
		Assert.Equal(-1, X("MainMenu"));
		// The menu button returns to the classic page with the tick back at the default 4x5
		// position.
		Assert.InRange(X("activeBoardSize"), sizeX[2] - 0.0001f, sizeX[2] + 0.0001f);
	}

	[Fact]
	public void DecorMoves() {
		Start();
		// The starting extremes lie outside the expected ranges, so the first frame overwrites
		// each of them.
		float minY = 1, maxY = 0, minScale = 1, maxScale = -1, maxAlpha = 0;
		bool cloudCrossed = false;
		// 300 frames of 0.0166 s cover about 4.98 s.
		for (int frame = 0; frame < 300; frame++) {
			Do("wait 0.0166");
			Transform eyelid = Get("BeaverEyelid").transform;
			minY = Math.Min(minY, eyelid.position.y);
			maxY = Math.Max(maxY, eyelid.position.y);
			minScale = Math.Min(minScale, eyelid.localScale.y);
			maxScale = Math.Max(maxScale, eyelid.localScale.y);
			float alpha = Get("PumpkinObject").guiTexture.color.a;
			Assert.InRange(alpha, 0.5f, 0.8f);
			maxAlpha = Math.Max(maxAlpha, alpha);
			cloudCrossed |= Engine.Objects.Any(o => o.name == "Cloud1(Clone)" && o.transform.position.x > 1.4f);
		}
		// The eyelid's y stays between 0.3 and 0.3844 and its y scale between -0.2 and 0 over the
		// run.
		Assert.Equal(0.3f, minY, 3);
		Assert.Equal(0.3844f, maxY, 3);
		Assert.Equal(-0.2f, minScale, 3);
		Assert.Equal(0, maxScale, 3);
		Assert.InRange(maxAlpha, 0.78f, 0.8f);
		Assert.True(cloudCrossed);
		// A cloud copy passes x 1.4, and exactly one copy exists at the end.
		Assert.Single(Engine.Objects, o => o.name == "Cloud1(Clone)");
	}

	/// <summary>
	/// Every expected font size is width / 20, and the assertion truncates it with (int): 496 gives
	/// 24.8 and then 24, 528 gives 26.4 and then 26.
	/// </summary>
	[Theory]
	[InlineData(600, 800, 30, 6)]
	[InlineData(480, 800, 24, 0)]
	[InlineData(496, 800, 24.8f, 2)]
	[InlineData(528, 800, 26.4f, 2.7f)]
	[InlineData(448, 800, 22.4f, -0.55f)]
	public void TitleFollowsScreenShape(int width, int height, float fontSize, float offsetY) {
		Start();
		Do("screen " + width + " " + height);
		GUIText title = Get("Title").guiText;
		Assert.Equal((int)fontSize, title.fontSize);
		Assert.Equal(offsetY, title.pixelOffset.y);
	}
}
