// Plays the game as a player does, through the start's scenes, buttons and drags.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {

	/// <summary>
	/// A five-point drag straight down at x = -2 from y = 2 to y = -2, and a single press at (2,
	/// 0); the writing tests use them as the first and second parts of the first letter.
	/// </summary>
	public static readonly Vector3[] stroke = { new Vector3(-2, 2), new Vector3(-2, 1), new Vector3(-2, 0), new Vector3(-2, -1), new Vector3(-2, -2) };
	public static readonly Vector3 dot = new Vector3(2, 0);

	// A new game from "Loading", with the game's statics as the program starts them.
	public static void NewGame () {
		// Statics keep their values between tests in one process, so each one is reset to its
		// starting value after the program starts.
		Program.Start();
		LoadingScript.melrovikAdsSdk_initialized = false;
		SplashScript.melrovikAdsSdk_initialized = false;
		StaticVariables.canCheckLock = true;
		StaticVariables.modeSelected = 0;
		Events.canAnimate = true;
		Events.i = 1;
		WritingHandler.currentLetterIndex = 0;
	}

	public static void ToSplash () {
		NewGame();
		// Fourteen seconds covers the loading and logo phases; Splash loads at about 13.6 s.
		Wait(14);
	}

	public static void ToMenu (string mode) {
		ToSplash();
		Tap("play");
		Wait(1);
		Tap(mode);
		Wait(1);
	}

	public static void ToWriting (string mode, string letter) {
		ToMenu(mode);
		Tap(letter);
		Wait(0.1f);
	}

	public static void Tap (string name) {
		Program.Tap(name);
	}

	public static void Wait (float seconds) {
		Engine.Run(seconds);
	}

	/// <summary>
	/// Matches any log line containing the text, so "cheering" also counts "play one shot
	/// cheering".
	/// </summary>
	public static int Count (string text) {
		return Engine.log.Count(line => line.Contains(text));
	}

	/// <summary>
	/// Counts the drawn lines as the active objects that carry a LineRenderer.
	/// </summary>
	public static int Lines () {
		return Engine.objects.Count(go => go.activeInHierarchy && go.GetComponent<LineRenderer>() != null);
	}

	public static bool LockShown (string letter) {
		// A letter's lock is its first child, shown while that child's SpriteRenderer is enabled.
		return GameObject.Find(letter).transform.GetChild(0).GetComponent<SpriteRenderer>().enabled;
	}

	public static void NoException () {
		// Any logged line containing "Exception" or "Error" fails the test.
		Assert.DoesNotContain(Engine.log, line => line.Contains("Exception") || line.Contains("Error"));
	}
}
