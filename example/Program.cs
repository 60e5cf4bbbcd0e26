using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game: seeds Random, lists the scenes, loads the splash and plays the commands typed
/// on standard input, one a line, until the input ends or the game quits.
/// </summary>
public static class Program {

	/// <summary>The length of one frame.</summary>
	public const float Frame = 1f / 30f;

	public static void Main(string[] args) {
		UnityEngine.Random.InitState(args.Length > 0 ? int.Parse(args[0]) : 1);
		Scenes.List();
		Engine.Open("Splash");
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	/// <summary>
	/// Plays one command: "tap NAME" or "tap X Y" touches the named active object or the world point
	/// on one frame and lets go on the next; "escape" presses Escape for one frame; "wait SECONDS"
	/// runs frames of 1/30 s.
	/// </summary>
	public static void Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		if (words[0] == "tap" && words.Length == 3 && Number(words[1], out float x) && Number(words[2], out float y)) {
			Tap(new Vector2(x, y));
		} else if (words[0] == "tap" && words.Length > 1) {
			string name = string.Join(" ", words, 1, words.Length - 1);
			GameObject target = GameObject.Find(name);
			if (target == null) {
				Engine.Write("no active object " + name);
			} else {
				Tap(target.transform.position);
			}
		} else if (words[0] == "escape" && words.Length == 1) {
			Engine.SetKey(KeyCode.Escape);
			Engine.Step(Frame);
		} else if (words[0] == "wait" && words.Length == 2 && Number(words[1], out float seconds)) {
			for (int frames = (int)Math.Round(seconds / Frame); frames > 0 && !Engine.Quit; frames--) {
				Engine.Step(Frame);
			}
		} else {
			Engine.Write("cannot read: " + line);
		}
	}

	static bool Number(string word, out float value) {
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static void Tap(Vector2 at) {
		Engine.SetTouch(at, TouchPhase.Began);
		Engine.Step(Frame);
		if (!Engine.Quit) {
			Engine.SetTouch(at, TouchPhase.Ended);
			Engine.Step(Frame);
		}
	}
}
