/*
 * Tests of the GUI kit's scenes, each reached by Start followed by a load command for
 * MenusAndControls or HUD_Pause. Do then drives them with mouse, press, drag, release, type,
 * scroll, key and send commands. The tests check which menu group is active, the texture names,
 * guiText contents, pixel insets, transform positions and scales, and the values written to Screen
 * and QualitySettings. Text that Do returns is searched for printed messages.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// The GUI kit's menu screens, controls and HUD, as a player runs them through the example.
public class KitTests {
	/// <summary>
	/// OnlyGroup expects exactly one of these four to be active.
	/// </summary>
	static readonly string[] groups = { "MainGroup", "SingleplayerGroup", "MultiplayerGroup", "OptionsGroup" };

	static void Kit() {
		Start();
		Do("load MenusAndControls", "wait 0.01");
	}

	static void Hud() {
		Start();
		Do("load HUD_Pause", "wait 0.01");
	}

	static void OnlyGroup(string group) {
		// Reads activeSelf, each group's own flag, and not whether a parent hides it.
		foreach (string g in groups) Assert.Equal(g == group, Get(g).activeSelf);
	}

	static string Text(string name) => Get(name).guiText.text;
	static float Width(string name) => Get(name).guiTexture.pixelInset.width;

	[Fact]
	public void MenuButtonsSwitchGroups() {
		Kit();
		foreach (string screen in new[] { "Singleplayer", "Multiplayer", "Options" }) {
			Do("click " + screen + "Button");
			OnlyGroup(screen + "Group");
			Do("click " + (screen == "Options" ? "OptionsBack" : screen + "Back"));
			OnlyGroup("MainGroup");
		}
		// The pointer moves off the controls before the Main Menu message, which must return to
		// the main group as the back buttons do.
		Do("click OptionsButton", "mouse 1 1", "send MainMenuController Message Main Menu");
		OnlyGroup("MainGroup");
		Do("click MultiplayerButton");
		// An unknown message prints an error and leaves the multiplayer group showing.
		Assert.Contains("ERROR: The message: Nope is not recognized.", Do("send MainMenuController Message Nope"));
		OnlyGroup("MultiplayerGroup");
		Do("click MultiplayerBack", "click QuitButton");
		Assert.True(Engine.quitting);
	}

	[Fact]
	public void SubMenuButtonsReachTheirMethods() {
		Kit();
		string said = Do("click SingleplayerButton", "click NewButton", "click LoadButton", "click SingleplayerBack",
			"click MultiplayerButton", "click JoinButton", "click HostButton");
		// The four buttons print one line each, two per script.
		Assert.Equal(2, said.Split('\n').Count(l => l == "Complete this method in Singleplayer.js"));
		Assert.Equal(2, said.Split('\n').Count(l => l == "Complete this method in Multiplayer.js"));
	}

	[Fact]
	public void OptionsApplySettings() {
		Kit();
		// Full screen is set first, so the tuples check that the resolution buttons keep it on.
		Screen.fullScreen = true;
		Do("click OptionsButton", "click Res1280");
		Assert.Equal((1280, 720, true), (Screen.width, Screen.height, Screen.fullScreen));
		Do("click Res1920");
		Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
		Do("click AA2x");
		Assert.Equal(2, QualitySettings.antiAliasing);
		Do("click AA4x");
		Assert.Equal(4, QualitySettings.antiAliasing);
		string[] levels = { "Low", "Medium", "High", "Ultra" };
		for (int i = 0; i < 4; i++) {
			Do("click Quality" + levels[i]);
			// Low to Ultra map to quality levels 1 to 4.
			Assert.Equal(i + 1, QualitySettings.GetQualityLevel());
		}
		Do("click VSync");
		Assert.Equal(1, QualitySettings.vSyncCount);
		Do("click VSync");
		// Each VSync click toggles vSyncCount between 1 and 0.
		Assert.Equal(0, QualitySettings.vSyncCount);
	}

	[Theory]
	[InlineData("1024,768", "screen 1024x768")]
	[InlineData("8x", "antiAliasing 8")]
	[InlineData("1280,abc", "screen 600x800")]
	[InlineData("Huge", "ERROR: The message: Huge is not recognized.")]
	public void OptionsParseTheirMessages(string message, string shown) {
		Kit();
		Do("click OptionsButton");
		Assert.Contains(shown, Do("send OptionsGroup Message " + message, "show OptionsGroup"));
	}

	[Fact]
	public void ButtonTexturesFollowThePointer() {
		Kit();
		// The pointer at (270, 720) lies over NewButton, so it shows the hover texture.
		Do("click SingleplayerButton", "mouse 270 720");
		Assert.Equal("buttonHover", Texture("NewButton"));
		Do("press NewButton");
		Assert.Equal("buttonClicked", Texture("NewButton"));
		// The click prints on release, and the pointer still over the button brings hover back.
		Assert.Contains("Complete this method in Singleplayer.js", Do("release"));
		Assert.Equal("buttonHover", Texture("NewButton"));
		Do("mouse 1 1");
		Assert.Equal("buttonDefault", Texture("NewButton"));
		Do("click SingleplayerBack");
		Assert.Equal("buttonDefault", Texture("SingleplayerButton"));
	}

	[Fact]
	public void CheckBoxTexturesFollowPointerAndState() {
		Kit();
		// The checkbox moves through hover, checked while pressed, hoverChecked after release with
		// vSyncCount 1, and checked when the pointer leaves. A second press shows the unchecked
		// texture and sets vSyncCount back to 0 on release.
		Do("click OptionsButton", "mouse 270 496");
		Assert.Equal("checkBoxHover", Texture("VSync"));
		Do("press VSync");
		Assert.Equal("checkBoxChecked", Texture("VSync"));
		Do("release");
		Assert.Equal("checkBoxHoverChecked", Texture("VSync"));
		Assert.Equal(1, QualitySettings.vSyncCount);
		Do("mouse 1 1");
		Assert.Equal("checkBoxChecked", Texture("VSync"));
		Do("press VSync");
		Assert.Equal("checkBox", Texture("VSync"));
		Do("release");
		Assert.Equal("checkBoxHover", Texture("VSync"));
		Assert.Equal(0, QualitySettings.vSyncCount);
	}

	[Fact]
	public void RadioButtonsKeepOneSelected() {
		Kit();
		Do("click OptionsButton", "mouse 1 1");
		// Medium starts selected and shows radioHover even with the pointer at (1, 1).
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.Equal("radioHover", Texture("QualityMedium"));
		Do("click QualityHigh", "mouse 1 1");
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Assert.False(Get("QualityMedium").GetComponent<RadioButton>().selected);
		Assert.Equal("radio", Texture("QualityMedium"));
		Assert.Equal("radioHover", Texture("QualityHigh"));
	}

	[Fact]
	public void DropDownOpensAndPicks() {
		Kit();
		// Closed, the list shows only its selected option, Option1 at y 0.9.
		Assert.Equal(new[] { true, false, false }, new[] { 1, 2, 3 }.Select(i => Shown("Option" + i)));
		Assert.Equal(0.9f, Y("Option1"));
		Do("click Option1");
		for (int i = 1; i <= 3; i++) {
			Assert.True(Shown("Option" + i));
			// Opened downward, each option sits 0.0375 below the previous one: Option3 at 0.9 -
			// 0.1125 = 0.7875.
			Assert.Equal(0.9f - 0.0375f * i, Y("Option" + i), 4);
		}
		Do("click Option2");
		Assert.Same(Get("Option2").GetComponent<DropDownOption>(), Get("DropDownMenu").GetComponent<DropDownMenu>().selectedOption);
		Assert.Equal(new[] { false, true, false }, new[] { 1, 2, 3 }.Select(i => Shown("Option" + i)));
		// The picked option closes the list and takes the top slot at 0.9.
		Assert.Equal(0.9f, Y("Option2"));
		Get("DropDownMenu").GetComponent<DropDownMenu>().direction = listDirection.Up;
		Do("click Option2");
		// With direction Up, the options stack above instead: Option3 at 0.9 + 0.1125 = 1.0125.
		Assert.Equal(0.9f + 0.0375f * 3, Y("Option3"), 4);
	}

	[Fact]
	public void SliderButtonMovesAlongItsBar() {
		Kit();
		Do("press SliderButton", "drag 510 600");
		// Dragging to x 510 gives 510 / 600 = 0.85, while y stays at 0.7.
		Assert.Equal(0.85f, X("SliderButton"), 4);
		Assert.Equal(0.7f, Y("SliderButton"));
		Assert.Equal("57", Text("SliderValue"));
		Do("drag 0 560");
		// Drags past either end clamp to 425 and 575 pixels and show 0 and 100. After minValue
		// becomes 20, the left end shows 20.
		Assert.Equal((435 - 10) / 600f, X("SliderButton"), 4);
		Assert.Equal("0", Text("SliderValue"));
		Do("drag 599 560");
		Assert.Equal((585 - 10) / 600f, X("SliderButton"), 4);
		Assert.Equal("100", Text("SliderValue"));
		Get("SliderButton").GetComponent<Slider>().minValue = 20;
		Do("drag 0 560");
		Assert.Equal("20", Text("SliderValue"));
	}

	[Fact]
	public void TextBoxScrollsAndKeepsTheWholeText() {
		Kit();
		Do("click TextBox");
		Assert.Equal("textBoxSelected", Texture("TextBox"));
		Do("type hello there general kenobi");
		// Only the last 18 characters of the 26 typed fit, so the box scrolls to "ere general
		// kenobi".
		Assert.Equal("ere general kenobi", Text("TextBoxText"));
		Do("key Backspace");
		Assert.Equal("here general kenob", Text("TextBoxText"));
		// Return prints the whole text, not just the visible tail.
		Assert.Contains("User entered text: hello there general kenob\n", Do("key Return"));
		Do("click Draggable");
		// Clicking elsewhere deselects the box, so typing is ignored, yet an EnterText message
		// still replaces the text.
		Assert.Equal("textBox", Texture("TextBox"));
		Do("type ignored", "send TextBox EnterText xyz");
		Assert.Equal("xyz", Text("TextBoxText"));
	}

	[Fact]
	public void TextBoxBackspaceAndEnterEndTheFrameInput() {
		Kit();
		// Within one frame's input, a backspace removes the c and drops the rest, "de", so "ab"
		// remains.
		Do("click TextBox", "type abc\bde");
		Assert.Equal("ab", Text("TextBoxText"));
		// A newline submits "abx" and drops the y after it.
		Assert.Contains("User entered text: abx\n", Do("type x\ny"));
		Assert.Equal("abx", Text("TextBoxText"));
	}

	[Fact]
	public void TextAreaWrapsFillsAndRescales() {
		Kit();
		Do("click TextArea", "type The quick brown fox jumps over the lazy dog and keeps on running");
		// Lines break at spaces before passing 34 characters, the length of "The quick brown fox
		// jumps over the".
		Assert.Equal("The quick brown fox jumps over the\nlazy dog and keeps on running", Text("TextAreaText"));
		Do("type  far away into the wide world where the words go on and on until the area is full");
		string full = "The quick brown fox jumps over the\nlazy dog and keeps on running far\naway into the wide world where the\nwords go on and on until the area";
		Assert.Equal(full, Text("TextAreaText"));
		Do("type more");
		// Four lines fill the area, and further typing changes nothing.
		Assert.Equal(full, Text("TextAreaText"));
		Do("key Backspace", "type ab");
		// A backspace frees the last character, after which "ab" is still accepted.
		Assert.Equal(full.Substring(0, full.Length - 1) + "ab", Text("TextAreaText"));
		Assert.Contains("User entered text: " + full.Substring(0, full.Length - 1) + "ab\n", Do("key Return"));
		Do("send TextArea EnterText hello world");
		Assert.Equal("hello world", Text("TextAreaText"));
		Do("screen 1200 1600");
		TextArea area = Get("TextArea").GetComponent<TextArea>();
		// At 1200x1600, twice the 600x800 size, the buffers are 20 and 24 pixels. The text's left
		// and top edges keep those distances inside the box.
		Assert.Equal((20f, 24f), (area.xBuffer, area.yBuffer));
		Rect box = Get("TextArea").guiTexture.GetScreenRect(), text = Get("TextAreaText").guiText.GetScreenRect();
		Assert.Equal(box.xMin + 20, text.xMin, 3);
		Assert.Equal(box.yMax - 24, text.yMax, 3);
	}

	[Fact]
	public void TextAreaBreaksAWordWithoutSpaces() {
		Kit();
		Do("click TextArea", "type " + new string('a', 36));
		// A word with no spaces is cut at 34 characters: 36 a's become 34, a newline and 2.
		Assert.Equal(new string('a', 34) + "\naa", Text("TextAreaText"));
	}

	[Fact]
	public void DraggedElementFollowsThePointerWithinTheScreen() {
		Kit();
		Do("press Draggable", "drag 120 100");
		// Dragging to (120, 100) gives 120 / 600 = 0.2 and 100 / 800 = 0.125.
		Assert.Equal(0.2f, X("Draggable"), 4);
		Assert.Equal(0.125f, Y("Draggable"), 4);
		Do("drag -500 900");
		// Points off screen clamp to the edges, 0 and 1.
		Assert.Equal((0f, 1f), (X("Draggable"), Y("Draggable")));
	}

	[Fact]
	public void LabelKeepsItsAnchorAndScales() {
		Kit();
		GUIText label = Get("Label").guiText;
		Assert.Equal((0.1f, 0.97f), (X("Label"), Y("Label")));
		Assert.Equal((20, -15f, -10f), (label.fontSize, label.pixelOffset.x, label.pixelOffset.y));
		Do("screen 1200 1600");
		Assert.Equal(2, Get("Label").transform.localScale.x);
		// Doubling both sides doubles the scale, the font size and the pixel offsets.
		Assert.Equal((40, -30f, -20f), (label.fontSize, label.pixelOffset.x, label.pixelOffset.y));
		Do("screen 1600 800");
		Assert.Equal(1, Get("Label").transform.localScale.x);
		// At 1600x800 the design box is 600 wide and starts at 500. The offset x becomes 500 + 0.1
		// * 600 - 0.1 * 1600 - 15 = 385.
		Assert.Equal((20, 385f, -10f), (label.fontSize, label.pixelOffset.x, label.pixelOffset.y));
		// The portrait design's box on a landscape screen: 450 x 600 of 800 x 600.
		Do("screen 800 600");
		// Scale 0.75 gives font 15 and y offset -7.5. For x, the box left at 175, plus 45, minus
		// 80, minus 11.25, gives 128.75.
		Assert.Equal((15, 128.75f, -7.5f), (label.fontSize, label.pixelOffset.x, label.pixelOffset.y));
	}

	[Fact]
	public void HealthBarShowsHealthAgainstTheRedBar() {
		Hud();
		// The green bar is twice the health wide: SetHealth 120 gives 240, and the starting width
		// of 200 matches a health of 100.
		Assert.Equal(200, Width("GreenBar"));
		Do("wait 5.05");
		Assert.Equal(180, Width("GreenBar"), 3);
		foreach (float width in new[] { 160f, 140f, 120f }) {
			Do("wait 1");
			Assert.Equal(width, Width("GreenBar"), 3);
		}
		Do("send HealthBar SetHealth 120");
		Assert.Equal(240, Width("GreenBar"), 3);
		Get("GreenBar").guiTexture.pixelInset = new Rect(-100, -10, 50, 20);
		Do("screen 1200 1600");
		// After the inset is overwritten to 50 wide and the screen resized, the width is 240
		// again, rebuilt from health.
		Assert.Equal(240, Width("GreenBar"), 3);
	}

	[Fact]
	public void HealthBarLeftEdgeFollowsTheRedOne() {
		Hud();
		GUITexture red = Get("RedBar").guiTexture, green = Get("GreenBar").guiTexture;
		red.pixelInset = new Rect(-99, -10, 200, 20);
		Do("wait 0.1");
		// A 1-pixel shift of the red bar leaves the green at -100, while a 21-pixel shift moves it
		// to -120.
		Assert.Equal(-100, green.pixelInset.x);
		red.pixelInset = new Rect(-120, -10, 200, 20);
		Do("wait 0.1");
		Assert.Equal(-120, green.pixelInset.x);
	}

	[Fact]
	public void TimerShowsMinutesAndSeconds() {
		Hud();
		Do("wait 125.7");
		// 125.7 seconds shows as 2:05, with the seconds padded to two digits and the fraction
		// dropped.
		Assert.Equal("2:05", Text("Timer"));
	}

	[Fact]
	public void WeaponsCycleWithTheWheelAndFire() {
		Hud();
		// This local Shown hides Play's Shown and returns the three weapon texture names.
		string[] Shown() => new[] { 0, 1, 2 }.Select(i => Texture("Weapon" + i)).ToArray();
		Assert.Equal(new[] { "weapon0Selected", "weapon1", "weapon2" }, Shown());
		// Scrolling 1 steps backward, 0 to 2, and scrolling -1 steps forward, 0 to 1 to 2,
		// wrapping at both ends.
		Do("scroll 1");
		Assert.Equal(new[] { "weapon0", "weapon1", "weapon2Selected" }, Shown());
		Do("scroll -1");
		Assert.Equal(new[] { "weapon0Selected", "weapon1", "weapon2" }, Shown());
		Do("scroll -1", "scroll -1");
		Assert.Equal(new[] { "weapon0", "weapon1", "weapon2Selected" }, Shown());
		Do("scroll -1");
		Assert.Equal(new[] { "weapon0Selected", "weapon1", "weapon2" }, Shown());
		Do("scroll -1");
		// After the last scroll, weapon 1 is selected, and pressing Weapon2 fires that selected
		// weapon 1.
		Assert.Contains("Firing weapon: 1\n", Do("press Weapon2"));
	}

	[Fact]
	public void MiniMapCameraFollowsThePlayer() {
		Hud();
		Do("press Player", "drag 420 500", "release");
		Vector3 player = Get("Player").transform.position, camera = Get("MiniMapCamera").transform.position;
		Assert.Equal(0.7f, player.x, 4);
		// The player ends at x 420 / 600 = 0.7, with the minimap camera 10 units above it in y.
		Assert.Equal((player.x, player.y + 10, player.z), (camera.x, camera.y, camera.z));
	}

	[Fact]
	public void OtherElementsLoadScenes() {
		Hud();
		GameObject timer = Get("Timer");
		Do("click HUDPauseButton");
		// The pause button loads a new HUD scene, so Timer is a different object.
		Assert.NotSame(timer, Get("Timer"));
		Assert.Contains("ERROR: The message: foo is not recognized.", Do("send OtherElements Message foo"));
		Do("click MainMenuButton");
		// The main menu button loads the card game's menu scene.
		Assert.NotNull(GameObject.Find("ClassicButton"));
	}
}
