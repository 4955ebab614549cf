/*
 * Builds the kit's two demo scenes with the Scene helpers. "HUD_Pause" sets up a pair of health
 * bars, a timer, three weapon icons, a draggable player that the minimap targets, and two buttons
 * aimed at OtherElements. "MenusAndControls" makes a controller object and four page groups. Their
 * buttons each carry a receiver and a message. Main-page buttons address the controller, while
 * sub-page controls address their own group, whose script points back at the controller. Separate
 * sample controls follow, layered for mouse picking by z.
 */
using UnityEngine;
using static Scene;

/// <summary>
/// The GUI kit's scenes, "HUD_Pause" and "MenusAndControls", built in code as Unity would load them (see
/// shared/scenes.md); art is blank named Textures.
/// </summary>
public static class KitScenes {
	public static void Register() {
		Engine.RegisterScene("HUD_Pause", HudPause);
		Engine.RegisterScene("MenusAndControls", MenusAndControls);
	}

	static Button KitButton(string name, float x, float y, GameObject receiver, string message, GameObject parent = null) {
		// Each button starts on its default texture, the one Element just made, and keeps two new
		// ones for hover and click.
		Button button = Element(name, x, y, "buttonDefault", 120, 40, parent).AddComponent<Button>();
		button.defaultTexture = button.guiTexture.texture;
		button.hoverTexture = new Texture("buttonHover");
		button.clickedTexture = new Texture("buttonClicked");
		button.receiver = receiver;
		button.message = message;
		return button;
	}

	static void HudPause() {
		HealthBar health = Object("HealthBar", 0, 0).AddComponent<HealthBar>();
		health.redHealthBar = Element("RedBar", 0.3f, 0.95f, "redBar", 200, 20);
		// Both bars share one spot and size; GreenBar, made second, is the later element and so
		// wins mouse picking there.
		health.greenHealthBar = Element("GreenBar", 0.3f, 0.95f, "greenBar", 200, 20);
		health.maxHealth = health.currentHealth = 100;
		Timer timer = Label("Timer", 0.85f, 0.95f, "0:00", 20).AddComponent<Timer>();
		timer.gui = timer.guiText;
		WeaponHandler weapons = Object("WeaponHandler", 0, 0).AddComponent<WeaponHandler>();
		weapons.weaponGUITextures = new GUITexture[3];
		// Icons sit 0.1 apart at x 0.4, 0.5 and 0.6, and the two texture arrays below follow the
		// same index order.
		for (int i = 0; i < 3; i++) weapons.weaponGUITextures[i] = Element("Weapon" + i, 0.4f + i * 0.1f, 0.06f, "weapon" + i, 50, 50).guiTexture;
		weapons.defaultTextures = Textures("weapon0", "weapon1", "weapon2");
		weapons.selectedTextures = Textures("weapon0Selected", "weapon1Selected", "weapon2Selected");
		GameObject player = Element("Player", 0.5f, 0.5f, "player", 30, 30);
		player.AddComponent<ClickAndDrag>();
		MiniMap miniMap = Object("MiniMapCamera", 0.5f, 0.5f).AddComponent<MiniMap>();
		miniMap.target = player.transform;
		miniMap.height = 10;
		GameObject other = Object("OtherElements", 0, 0);
		other.AddComponent<OtherElements>();
		KitButton("MainMenuButton", 0.2f, 0.15f, other, "MainMenu");
		KitButton("HUDPauseButton", 0.8f, 0.15f, other, "HUDPause");
	}

	static void MenusAndControls() {
		GameObject controllerObject = Object("MainMenuController", 0, 0);
		MainMenuController controller = controllerObject.AddComponent<MainMenuController>();
		// Groups are top-level objects, not children of the controller, and the controller keeps a
		// field for each.
		GameObject main = controller.mainMenuElements = Object("MainGroup", 0, 0);
		KitButton("SingleplayerButton", 0.2f, 0.9f, controllerObject, "Singleplayer", main);
		KitButton("MultiplayerButton", 0.2f, 0.8f, controllerObject, "Multiplayer", main);
		KitButton("OptionsButton", 0.2f, 0.7f, controllerObject, "Options", main);
		KitButton("QuitButton", 0.2f, 0.6f, controllerObject, "Quit", main);

		GameObject single = controller.singleplayerElements = Object("SingleplayerGroup", 0, 0);
		single.AddComponent<Singleplayer>().mainMenuController = controllerObject;
		// Sub-page buttons are parented to their group and name it as receiver, the object that
		// holds the group's script.
		KitButton("NewButton", 0.45f, 0.9f, single, "New", single);
		KitButton("LoadButton", 0.45f, 0.8f, single, "Load", single);
		KitButton("SingleplayerBack", 0.45f, 0.7f, single, "Back", single);

		GameObject multi = controller.multiplayerElements = Object("MultiplayerGroup", 0, 0);
		multi.AddComponent<Multiplayer>().mainMenuController = controllerObject;
		KitButton("JoinButton", 0.45f, 0.9f, multi, "Join", multi);
		KitButton("HostButton", 0.45f, 0.8f, multi, "Host", multi);
		KitButton("MultiplayerBack", 0.45f, 0.7f, multi, "Back", multi);

		GameObject options = controller.optionsElements = Object("OptionsGroup", 0, 0);
		options.AddComponent<Options>().mainMenuController = controllerObject;
		RadioGroup(options, 0.45f, 0.9f, "Res1280", "1280,720", "Res1920", "1920,1080");
		RadioGroup(options, 0.45f, 0.76f, "AA2x", "2x", "AA4x", "4x");
		// Each group steps down 0.07 per button: quality buttons sit at y 0.9, 0.83, 0.76 and 0.69
		// beside the resolution pair, and index 1, QualityMedium, starts selected.
		RadioGroup(options, 0.62f, 0.9f, "QualityLow", "Low", "QualityMedium", "Medium", "QualityHigh", "High", "QualityUltra", "Ultra")[1].selected = true;
		CheckBox vSync = Element("VSync", 0.45f, 0.62f, "checkBox", 40, 40, options).AddComponent<CheckBox>();
		vSync.defaultTexture = vSync.guiTexture.texture;
		vSync.hoverTexture = new Texture("checkBoxHover");
		vSync.checkedTexture = new Texture("checkBoxChecked");
		vSync.hoverCheckedTexture = new Texture("checkBoxHoverChecked");
		vSync.receiver = options;
		vSync.checkedMessage = "On";
		vSync.uncheckedMessage = "Off";
		KitButton("OptionsBack", 0.45f, 0.55f, options, "Back", options);
		// Engine wakes only components on objects active when the builder returns, so these three
		// groups and their children get no Awake at load.
		single.SetActive(false);
		multi.SetActive(false);
		options.SetActive(false);

		DropDownMenu menu = Element("DropDownMenu", 0.85f, 0.9f, "dropDownMenu", 150, 30).AddComponent<DropDownMenu>();
		menu.options = new DropDownOption[3];
		for (int i = 0; i < 3; i++) {
			// Options share the menu's place at z 1, so Engine's mouse picking, highest z first,
			// gives them the pointer over the menu element.
			DropDownOption option = menu.options[i] = Element("Option" + (i + 1), 0.85f, 0.9f, "option" + (i + 1), 150, 30, z: 1).AddComponent<DropDownOption>();
			option.dropDownMenu = menu;
			option.defaultTexture = option.guiTexture.texture;
			option.hoverTexture = new Texture("option" + (i + 1) + "Hover");
			option.selectedTexture = new Texture("option" + (i + 1) + "Selected");
		}
		menu.selectedOption = menu.options[0];

		GameObject bar = Element("SliderBar", 0.85f, 0.7f, "sliderBar", 150, 10);
		// At 600 wide the bar spans x 435 to 585, and the button's centre, 0.725 × 600 = 435,
		// starts at its left end.
		Slider slider = Element("SliderButton", 0.725f, 0.7f, "sliderButton", 20, 20, z: 1).AddComponent<Slider>();
		slider.sliderBar = bar.guiTexture;
		slider.sliderButton = slider.guiTexture;
		slider.sliderValue = Label("SliderValue", 0.85f, 0.74f, "0", 16).guiText;

		TextBox textBox = Element("TextBox", 0.85f, 0.6f, "textBox", 150, 30).AddComponent<TextBox>();
		textBox.textBox = textBox.guiTexture;
		// The text label at z -1 lies under the box for mouse picking, so a press at their shared
		// point goes to the TextBox element.
		textBox.text = Label("TextBoxText", 0.85f, 0.6f, "", 16, z: -1).guiText;
		textBox.defaultTexture = textBox.textBox.texture;
		textBox.selectedTexture = new Texture("textBoxSelected");
		textBox.endBuffer = 5;

		// The area is sized by its scale, so a resize grows it with the screen.
		GameObject areaBox = Element("TextArea", 0.5f, 0.3f, "textArea", 0, 0);
		// With a zero inset the scale alone sizes it: at 600x800 the rect is 300 by 100 pixels,
		// from (150, 190).
		areaBox.transform.localScale = new Vector3(0.5f, 0.125f, 1);
		AutoScale(areaBox, 0.5f, 0.125f, 16);
		TextArea area = areaBox.AddComponent<TextArea>();
		area.textArea = areaBox.guiTexture;
		area.text = Label("TextAreaText", 0.5f, 0.3f, "", 16, z: -1).guiText;
		area.defaultTexture = area.textArea.texture;
		area.selectedTexture = new Texture("textAreaSelected");
		area.xBuffer = 10;
		area.yBuffer = 12;
		area.initialText = "";

		Element("Draggable", 0.15f, 0.1f, "draggable", 40, 40).AddComponent<ClickAndDrag>();

		AutoScaleGUIText label = AutoScale(Label("Label", 0, 0, "Kit", 20), 1, 1, 20);
		label.anchor = alignment.topLeft;
		label.xOffset = 0.1f;
		label.yOffset = 0.03f;
		label.keepAspectRatio = true;
	}

	// AutoScaleGUIText with its defaults set for the design screen, 600 x 800.
	static AutoScaleGUIText AutoScale(GameObject o, float scaleX, float scaleY, int fontSize) {
		// The design screen is the 600x800 that Engine.Reset sets, so at launch the current and
		// default sizes match.
		AutoScaleGUIText scale = o.AddComponent<AutoScaleGUIText>();
		scale.defaultScreenWidth = 600;
		scale.defaultScreenHeight = 800;
		scale.defaultScaleX = scaleX;
		scale.defaultScaleY = scaleY;
		scale.defaultFontSize = fontSize;
		return scale;
	}

	// Radio buttons of one group, in a column: pairs of name and message.
	static RadioButton[] RadioGroup(GameObject receiver, float x, float y, params string[] namesAndMessages) {
		// Names and messages alternate, so an odd trailing name is dropped by the integer halving.
		int count = namesAndMessages.Length / 2;
		RadioButton[] buttons = new RadioButton[count];
		for (int i = 0; i < count; i++) {
			RadioButton radio = buttons[i] = Element(namesAndMessages[2 * i], x, y - i * 0.07f, "radio", 100, 30, receiver).AddComponent<RadioButton>();
			radio.defaultTexture = radio.guiTexture.texture;
			radio.hoverTexture = new Texture("radioHover");
			radio.clickedTexture = new Texture("radioClicked");
			radio.receiver = receiver;
			radio.message = namesAndMessages[2 * i + 1];
		}
		foreach (RadioButton button in buttons)
			button.otherOptions = System.Array.ConvertAll(System.Array.FindAll(buttons, other => other != button), other => other.gameObject);
		return buttons;
	}
}
