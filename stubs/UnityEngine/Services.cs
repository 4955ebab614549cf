// Stand-in for Unity's static services (time, screen, camera, input, application, log, quality, player
// prefs), not the engine: each keeps plain values that the player loop in Engine.cs and the host set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		internal static double elapsed;
		public static float time => (float)elapsed;
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen {
		public static int width { get; internal set; } = 600;
		public static int height { get; internal set; } = 800;
		public static bool fullScreen { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	// A full-screen camera.
	public sealed class Camera {
		public static Camera main { get; } = new Camera();
		public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
	}

	// Reads what the host fed into Engine for this frame.
	public static class Input {
		public static Vector3 mousePosition => Engine.mousePosition;
		public static bool GetMouseButton(int button) => button == 0 && Engine.mouseHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && Engine.mouseUp;
		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == Engine.key;
		public static string inputString => Engine.inputString;
		public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? Engine.scrollWheel : 0;
	}

	public static class Application {
		public static bool isEditor => false;
		// Done at the end of the frame.
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void Quit() => Engine.quitting = true;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine(message);
	}

	public static class QualitySettings {
		static int level;
		public static int vSyncCount { get; set; }
		public static int antiAliasing { get; set; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
		public static int GetQualityLevel() => level;
	}

	// Kept in a plain key=value text file between runs; the environment variable PLAYERPREFS_FILE names
	// it (PlayerPrefs.txt in the working folder when unset). Read on first use, written on Save.
	public static class PlayerPrefs {
		internal static Dictionary<string, string> values;
		static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		internal static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path)) {
							int eq = line.IndexOf('=');
							if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
						}
				}
				return values;
			}
		}

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key) => Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
		public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
		public static string GetString(string key) => Values.TryGetValue(key, out string v) ? v : "";
		public static void SetString(string key, string value) => Values[key] = value;
		public static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
	}
}
