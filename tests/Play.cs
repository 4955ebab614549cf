using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in's engine is one per process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the example afresh on a prefs file of the given lines and feeds it typed commands.
/// </summary>
static class Play {
	public static void Start(params string[] prefs) {
		string file = Path.Combine(Path.GetTempPath(), "example-tests-prefs.txt");
		File.WriteAllLines(file, prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
		// The scripts' statics, as a new process has them.
		backButton.currentPage = 1;
		backButton.isAnim = false;
		typeof(nextHighscore).GetField("gameMode", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
		Do(Host.Start);
	}

	// Runs the commands and returns what the program printed meanwhile.
	public static string Do(params string[] commands) => Do(() => {
		foreach (string command in commands) if (!Engine.quitting) Host.Run(command);
	});

	static string Do(Action run) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			run();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static GameObject Get(string name) => Engine.Objects.First(o => o.name == name);
	public static float X(string name) => Get(name).transform.position.x;
	public static float Y(string name) => Get(name).transform.position.y;
	public static bool Shown(string name) => Get(name).guiTexture.enabled;
	public static string Texture(string name) => Get(name).guiTexture.texture.name;
	public static bool On<T>(string name) where T : Behaviour => Get(name).GetComponent<T>().enabled;
}
