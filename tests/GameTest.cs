using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens a scene with example/'s builders on a fresh save and seed, plays typed commands through
/// example/ as a player would, and reads the engine's log.
/// </summary>
public abstract class GameTest {

	readonly StringWriter log = new StringWriter();

	protected void Open(string scene, int seed = 1, params (string key, int value)[] saved) {
		PlayerPrefs.DeleteAll();
		foreach ((string key, int value) in saved) {
			PlayerPrefs.SetInt(key, value);
		}
		Video.AdMobCarregado = false;
		Engine.Quit = false;
		Forget();
		Engine.Log = log;
		UnityEngine.Random.InitState(seed);
		Scenes.List();
		Engine.Open(scene);
		Run("wait 0.1");
	}

	protected void Run(params string[] lines) {
		foreach (string line in lines) {
			Program.Run(line);
		}
	}

	/// <summary>Runs frames until the line is logged.</summary>
	protected void Until(string line) {
		for (int frame = 0; frame < 900 && !Logged(line); frame++) {
			Run("wait 0.03");
		}
		Assert.True(Logged(line), line);
	}

	protected void Forget() {
		log.GetStringBuilder().Clear();
	}

	protected bool Logged(string line) {
		return Lines.Contains(line);
	}

	protected int Count(string start) {
		return Lines.Count(l => l.StartsWith(start));
	}

	string[] Lines => log.ToString().Split(Environment.NewLine);

	/// <summary>The x of the last object logged as made with a name that starts so.</summary>
	protected float Made(string start) {
		string line = Lines.Last(l => l.StartsWith("+ " + start));
		int open = line.LastIndexOf('(');
		return float.Parse(line.Substring(open + 1, line.IndexOf(',', open) - open - 1), CultureInfo.InvariantCulture);
	}

	/// <summary>Taps the world point and runs the seconds given.</summary>
	protected void Walk(float x, float y, float seconds) {
		Run(FormattableString.Invariant($"tap {x} {y}"), FormattableString.Invariant($"wait {seconds}"));
	}

	protected static string Scene => SceneManager.GetActiveScene().name;

	protected static GameObject Find(string name) {
		return GameObject.Find(name);
	}

	protected static Vector3 At(string name) {
		return Find(name).transform.position;
	}
}
