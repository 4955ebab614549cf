/*
 * Runs the program from standard input. Start resets Engine, registers both scene sets and loads
 * "MainMenu", and then Main passes each line to Run until Engine is quitting or input ends. Run
 * sets Engine's input fields for a command and then steps one or more frames, so a command's
 * effect shows only once its frames have run. Scene holds the builders that both scene files call.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does Unity's part on the stand-in: loads "MainMenu", then reads typed commands, one a line, feeds
/// them in as input frame by frame and prints what it is asked. README lists the commands.
/// </summary>
public static class Host {
	public static void Main() {
		Start();
		string line;
		while (!Engine.quitting && (line = Console.ReadLine()) != null) Run(line);
		PlayerPrefs.Save();
	}

	// A launch: the scenes registered, "MainMenu" loaded and its first frame run.
	public static void Start() {
		Engine.Reset();
		CardGameScenes.Register();
		KitScenes.Register();
		Application.LoadLevel("MainMenu");
		// Engine.Frame builds a pending level only at its end, so with the load pending the first
		// frame makes the scene and the second runs its Starts and first Update.
		Frame();
		Frame();
	}

	public static void Run(string line) {
		// At most four words, the last keeping any further spaces.
		string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// The text after the command and one space: "type hello world" gives three words and rest
		// "hello world".
		string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length + 1) : "";
		switch (words[0]) {
			case "load": Application.LoadLevel(rest); Frame(); break;
			case "screen": Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), Screen.fullScreen); Frame(); break;
			case "mouse":
			case "drag": Engine.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0); Frame(); break;
			case "click":
				// A click is two frames: the button is held on the first, so Engine sees a press,
				// and let go on the second, so the pressed element gets its release.
				if (!Aim(rest)) break;
				Engine.mouseHeld = true;
				Frame();
				Engine.mouseHeld = false;
				Frame();
				break;
			case "press": if (Aim(rest)) { Engine.mouseHeld = true; Frame(); } break;
			case "release": Engine.mouseHeld = false; Frame(); break;
			case "key":
				Engine.key = Enum.Parse<KeyCode>(words[1]);
				// Backspace and Return also put their characters in inputString; Engine clears key
				// and inputString after each frame.
				Engine.inputString = Engine.key == KeyCode.Backspace ? "\b" : Engine.key == KeyCode.Return ? "\n" : "";
				Frame();
				break;
			case "type": Engine.inputString = rest; Frame(); break;
			case "scroll": Engine.scrollWheel = Number(words[1]); Frame(); break;
			case "send": Send(words); break;
			case "wait":
				// The half-frame margin keeps rounding from adding a frame: "wait 1" runs 60
				// frames of 1/60 s, and "wait 0" runs none.
				double end = Engine.realTime + Number(words[1]) - Engine.frameTime / 2;
				while (!Engine.quitting && Engine.realTime < end) Frame();
				break;
			case "show": Show(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries)); break;
			case "prefs": foreach (var pref in Engine.Prefs) Console.WriteLine(pref.Key + "=" + pref.Value); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	static void Frame() {
		if (!Engine.quitting) Engine.Frame();
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static GameObject Named(string name) {
		// Searches every object, active or not, by exact name and takes the first made.
		GameObject found = Engine.Objects.FirstOrDefault(o => o.name == name);
		if (found == null) Console.WriteLine("no object named " + name);
		return found;
	}

	// Puts the pointer on the centre of the object's GUI element, as a player would aim at it.
	static bool Aim(string name) {
		GameObject target = Named(name);
		if (target == null) return false;
		GUIElement element = target.guiTexture ? target.guiTexture : target.guiText;
		Rect rect = element ? element.GetScreenRect() : default;
		Vector2 centre = rect.center;
		// The centre must lie inside the screen, from 0 up to its width and height: a ClassicMenu
		// child at viewport x -0.5 gives -300 and is refused.
		if (!element || !target.activeInHierarchy || centre.x < 0 || centre.y < 0 || centre.x >= Screen.width || centre.y >= Screen.height) {
			Console.WriteLine(name + " is not on the screen: it can't be clicked");
			return false;
		}
		Engine.mousePosition = new Vector3(centre.x, centre.y, 0);
		return true;
	}

	static void Send(string[] words) {
		GameObject target = GameObject.Find(words[1]);
		if (!target) {
			Console.WriteLine("no active object named " + words[1]);
			return;
		}
		object arg = null;
		// The fourth word becomes an int if it parses as one, else a float, else a string: "3" is
		// 3, "0.5" is 0.5f and "On" stays text; with no fourth word the message gets null.
		if (words.Length > 3) {
			if (int.TryParse(words[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out int whole)) arg = whole;
			else if (float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out float dec)) arg = dec;
			else arg = words[3];
		}
		target.SendMessage(words[2], arg);
	}

	/// <summary>
	/// Up to four decimals in invariant culture, so 0.169354 prints as 0.1694.
	/// </summary>
	static string F(float value) => value.ToString("0.####", CultureInfo.InvariantCulture);
	static string V(Vector3 v) => "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")";

	static void Show(string[] names) {
		Console.WriteLine("screen " + Screen.width + "x" + Screen.height + " time " + F(Time.time) + " timeScale " + F(Time.timeScale)
			+ " quality " + QualitySettings.GetQualityLevel() + " vSyncCount " + QualitySettings.vSyncCount + " antiAliasing " + QualitySettings.antiAliasing);
		// With no names every object is listed; named ones are looked up with Named, and misses
		// are reported and skipped.
		foreach (GameObject o in names.Length == 0 ? Engine.Objects.ToArray() : names.Select(Named).Where(o => o != null).ToArray()) {
			string line = o.name + " active " + o.activeInHierarchy + " position " + V(o.transform.position) + " scale " + V(o.transform.localScale);
			GUITexture texture = o.guiTexture;
			if (texture) {
				Rect inset = texture.pixelInset;
				line += " | GUITexture " + (texture.enabled ? "on " : "off ") + (texture.texture ? texture.texture.name : "none")
					+ " inset (" + F(inset.x) + ", " + F(inset.y) + ", " + F(inset.width) + ", " + F(inset.height) + ") alpha " + F(texture.color.a);
			}
			GUIText text = o.guiText;
			if (text)
				line += " | GUIText " + (text.enabled ? "on" : "off") + " \"" + text.text.Replace("\n", "\\n") + "\" fontSize " + text.fontSize
					+ " offset (" + F(text.pixelOffset.x) + ", " + F(text.pixelOffset.y) + ")";
			foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
				line += " | " + script.GetType().Name + (script.enabled ? " on" : " off");
			Console.WriteLine(line);
		}
	}
}

/// <summary>
/// Builders for scene objects; positions are viewport units, and a child's are its parent's plus its own.
/// </summary>
public static class Scene {
	public static GameObject Object(string name, float x, float y, GameObject parent = null, string tag = "Untagged", float z = 0) {
		GameObject o = new GameObject(name) { tag = tag };
		// Only x and y are offset from the parent's position; z is set as given.
		Vector3 origin = parent ? parent.transform.position : new Vector3(0, 0, 0);
		o.transform.position = new Vector3(origin.x + x, origin.y + y, z);
		// Zero scale leaves a GUITexture sized by its pixel inset alone, since GetScreenRect
		// multiplies the scale by the screen size.
		o.transform.localScale = new Vector3(0, 0, 1);
		if (parent) o.transform.parent = parent.transform;
		return o;
	}

	// An object with a GUITexture of that size in pixels, centred on its position.
	public static GameObject Element(string name, float x, float y, string texture, float width, float height, GameObject parent = null, string tag = "Untagged", bool shown = true, float z = 0) {
		GameObject o = Object(name, x, y, parent, tag, z);
		GUITexture t = o.AddComponent<GUITexture>();
		t.texture = new Texture(texture);
		// The inset is centred on the position, so 200x60 becomes (-100, -30, 200, 60).
		t.pixelInset = new Rect(-width / 2, -height / 2, width, height);
		t.enabled = shown;
		return o;
	}

	public static GameObject Label(string name, float x, float y, string text, int fontSize, GameObject parent = null, string tag = "Untagged", float z = 0) {
		GameObject o = Object(name, x, y, parent, tag, z);
		GUIText t = o.AddComponent<GUIText>();
		t.text = text;
		t.fontSize = fontSize;
		return o;
	}

	public static Texture[] Textures(params string[] names) => names.Select(n => new Texture(n)).ToArray();
}
