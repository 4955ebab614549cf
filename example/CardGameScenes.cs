/*
 * Builds the card game's two scenes through the Scene helpers when Engine loads them by name.
 * MainMenu makes the scenery and then three pages. The main page sits at x 0, and the classic and
 * high-score pages are parked at x -1, off the left edge. Page buttons are linked through
 * currentMenu and previousMenu. Game makes the card input, a pause button and a hidden pause page.
 * On equal z, Engine sends mouse events to the later-made element, so creation order also settles
 * mouse picking.
 */
using UnityEngine;
using static Scene;

/// <summary>
/// The card game's scenes, "MainMenu" and "Game", built in code as Unity would load them (see
/// shared/scenes.md); art is blank named Textures. Objects are made in the order their Starts run.
/// </summary>
public static class CardGameScenes {
	// The tick's x for each board size, 2x3 to 6x7, as boardSizeButton has them.
	static readonly float[] sizeX = { 0.169354f, 0.3687459f, 0.5660909f, 0.7621318f, 0.959612f };
	const float sizeY = 0.6590663f;

	public static void Register() {
		Engine.RegisterScene("MainMenu", MainMenu);
		Engine.RegisterScene("Game", Game);
	}

	static void MainMenu() {
		GameObject scenery = Object("Scenery", 0, 0);
		Element("PumpkinObject", 0, 0.3f, "pumpkin", 300, 300, scenery).AddComponent<animatePumpkin>();
		GameObject eyelid = Element("BeaverEyelid", 0.8361336f, 0.3f, "eyelid", 60, 20, scenery);
		eyelid.transform.localScale = new Vector3(0, -0.2f, 1);
		eyelid.AddComponent<animateBeaverEyes>();
		animateClouds clouds = Object("Clouds", 0, 0, scenery).AddComponent<animateClouds>();
		clouds.origCloud1 = Element("Cloud1", -0.46f, 0.8f, "cloud1", 150, 80, scenery, shown: false);
		clouds.origCloud2 = Element("Cloud2", 1.46f, 0.55f, "cloud2", 150, 80, scenery, shown: false);

		GameObject main = Object("MainMenu", 0, 0);
		// With zero scale a GUITexture covers just its centred inset: at 600x800 this button spans
		// x 200 to 400 and y 410 to 470.
		backButton classicButton = Element("ClassicButton", 0.5f, 0.55f, "classicButton", 200, 60, main, "MainMenu").AddComponent<backButton>();
		backButton highScoreButton = Element("HighScoreButton", 0.5f, 0.42f, "highScoreButton", 200, 60, main, "MainMenu").AddComponent<backButton>();
		Label("Title", 0.5f, 0.85f, "Cards", 30, main, "MainMenu").AddComponent<Text>();

		// Children add -1 to their x, so the whole page lies left of the screen; StartButton, for
		// one, sits at viewport x -0.5, pixel -300, where Host's Aim refuses to click.
		GameObject classic = Object("ClassicMenu", -1, 0);
		// Each forward button and its back button point opposite ways: ClassicButton has main as
		// currentMenu and classic as previousMenu, classicBack has the reverse, and the high-score
		// pair repeats this with highScore.
		classicButton.currentMenu = highScoreButton.currentMenu = main;
		classicButton.previousMenu = classic;
		backButton classicBack = Element("backButtonclassic", 0.12f, 0.06f, "backButton", 100, 40, classic, "classicMenu").AddComponent<backButton>();
		classicBack.currentMenu = classic;
		classicBack.previousMenu = main;
		for (int x = 2; x <= 6; x++) {
			// For x from 2 to 6 the button takes sizeX[x - 2] and a z count one higher, so size4x5
			// sits at sizeX[2] with 4 by 5 cards.
			boardSizeButton size = Element("size" + x + "x" + (x + 1), sizeX[x - 2], sizeY, "size" + x, 80, 60, classic, "classicMenu").AddComponent<boardSizeButton>();
			size.amountCardsX = x;
			size.amountCardsZ = x + 1;
		}
		// The tick starts over the 4x5 button; it is made later and is larger, 90x70 against
		// 80x60, so it wins mouse events at that spot.
		Element("activeBoardSize", sizeX[2], sizeY, "tick", 90, 70, classic, "classicMenu").AddComponent<boardSizeTickPosition>();
		string[] levels = { "easy", "medium", "hard" };
		float[] levelX = { 0.2f, 0.53f, 0.81f };
		for (int i = 0; i < 3; i++) {
			difficultyButton level = Element(levels[i] + "Button", levelX[i], 0.88f, levels[i], 120, 40, classic, "classicMenu").AddComponent<difficultyButton>();
			level.difficulty = i + 1;
			level.text1 = Label(levels[i] + "Text1", levelX[i], 0.882f, levels[i], 20, classic, "classicMenu");
			level.text2 = Label(levels[i] + "Text2", levelX[i], 0.8795f, levels[i], 20, classic, "classicMenu");
		}
		Element("easyActive", 0.3210474f, 0.88f, "active", 30, 30, classic, "classicMenu");
		Element("mediumActive", 0.6520504f, 0.88f, "active", 30, 30, classic, "classicMenu");
		Element("hardActive", 0.9253585f, 0.88f, "active", 30, 30, classic, "classicMenu");
		themeSetButton theme = Element("ThemeSetButton", 0.5f, 0.45f, "button1", 200, 60, classic, "classicMenu").AddComponent<themeSetButton>();
		theme.button1 = theme.guiTexture.texture;
		theme.button2 = new Texture("button2");
		theme.button3 = new Texture("button3");
		Element("StartButton", 0.5f, 0.25f, "startButton", 200, 60, classic, "classicMenu").AddComponent<startGameButton>();
		Element("boardSizeMenu", 0.5f, 0.56f, "boardSizeMenu", 160, 30, classic, "classicMenu").AddComponent<boardSizeMenu>();
		for (int x = 2; x <= 6; x++) Element("boardSize" + x, sizeX[x - 2], 0.75f, "boardSizeLabel" + x, 60, 30, classic, "boardSize", false);

		for (int i = 1; i <= 3; i++) {
			GameObject option = Element("themeSet" + i, 0.5f, 0.85f - i * 0.15f, "themeSet" + i, 240, 80, classic, "themeSetMenu", false);
			themeSetSelect select = option.AddComponent<themeSetSelect>();
			select.themeSet = i;
			// A disabled script fails Engine's Live test, so it gets no Start, Update or mouse
			// message until it is enabled.
			select.enabled = false;
		}

		GameObject highScore = Object("HighScore", -1, 0);
		highScoreButton.previousMenu = highScore;
		backButton highScoreBack = Element("backButtonHighScore", 0.12f, 0.06f, "backButton", 100, 40, highScore).AddComponent<backButton>();
		highScoreBack.currentMenu = highScore;
		highScoreBack.previousMenu = main;
		showHighScore scores = Label("HighScores", 0.3f, 0.7f, "", 30, highScore).AddComponent<showHighScore>();
		scores.stars1 = new Texture("stars1");
		scores.stars2 = new Texture("stars2");
		scores.stars3 = new Texture("stars3");
		// Star rows run 0.0375 apart, from y 0.68125 for i = 1 down to 0.53125 for i = 5;
		// "Untagged" is passed only to reach the shown argument.
		for (int i = 1; i <= 5; i++) Element("highscore_stars" + i, 0.75f, 0.7f - (i - 0.5f) * 0.0375f, "stars", 90, 28, highScore, "Untagged", false);
		Texture[] symbols = Textures("symbol2x3", "symbol3x4", "symbol4x5", "symbol5x6", "symbol6x7");
		nextHighscore last = Element("lastHighscore", 0.2f, 0.85f, "arrowLeft", 60, 60, highScore).AddComponent<nextHighscore>();
		last.symbols = symbols;
		nextHighscore next = Element("nextHighscore", 0.8f, 0.85f, "arrowRight", 60, 60, highScore).AddComponent<nextHighscore>();
		next.next = true;
		next.symbols = symbols;
		Element("Highscore_ModeSymbol", 0.5f, 0.85f, "symbol2x3", 100, 60, highScore);
		Object("HighscoreSymbol", 0, 0, highScore).AddComponent<highscoresymbol>();
	}

	static void Game() {
		// Everything but CardControl and PauseButton is hidden and tagged "Pausemenu"; with their
		// elements and scripts disabled, Engine neither picks them for mouse events nor calls
		// their scripts until they are turned on.
		Object("CardControl", 0.5f, 0.5f).AddComponent<cardSelection>();
		Element("PauseButton", 0.92f, 0.95f, "pauseButton", 60, 60).AddComponent<pauseButton>();
		Element("PauseBackground", 0.5f, 0.5f, "pauseBackground", 400, 500, tag: "Pausemenu", shown: false);
		Element("ButtonMenu", 0.5f, 0.65f, "buttonMenu", 200, 60, tag: "Pausemenu", shown: false).AddComponent<menuButton>().enabled = false;
		Element("ButtonReplay", 0.5f, 0.5f, "buttonReplay", 200, 60, tag: "Pausemenu", shown: false).AddComponent<reloadButton>().enabled = false;
		Element("ButtonResume", 0.5f, 0.35f, "buttonResume", 200, 60, tag: "Pausemenu", shown: false).AddComponent<resumeButton>().enabled = false;
	}
}
