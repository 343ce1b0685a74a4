// The build's scene list: a builder for each scene that the scripts load, "Loading" first, making
// only the objects and inspector values that the scripts look up, and naming the scene's buttons
// with what each one calls. The art is blank: sprites and clips are Resources.Load's placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Button name to the action it calls. It holds only the scene built last, since every builder
	/// clears it first.
	/// </summary>
	public static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();

	public static void Register () {
		Add("Loading", Loading);
		Add("Splash", Splash);
		Add("SelectionScene", Selection);
		// Only the capital menu gets a "letter" button. The selector picks which Events handler
		// "back" calls, because that Events component is made inside Menu.
		Add("AlphabetMenu", () => Menu(26, events => events.capitalBackClicked, true));
		Add("SmallSelectionScene", () => Menu(26, events => events.smallBackClicked, false));
		Add("NumberSelectionScene", () => Menu(10, events => events.numberBackClicked, false));
		// These are the shape and sprite names: index 2 gives "C" here, "c" below and "2" for
		// numbers.
		Add("AlphabetWriting", () => Writing(26, i => ((char)('A' + i)).ToString()));
		Add("SmallAlphabetWriting", () => Writing(26, i => ((char)('a' + i)).ToString()));
		Add("NumberWritingScene", () => Writing(10, i => i.ToString()));
	}

	static void Add (string name, Action build) {
		SceneManager.scenes[name] = () => {
			// Cleared before building, so the previous scene's buttons, such as a menu's letters,
			// can't be tapped in the next scene. Names a new scene shares, like "back", are set
			// again.
			buttons.Clear();
			build();
		};
	}

	static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null) {
		GameObject go = new GameObject(name);
		// The parent is set before the position, so x and y are local to it. Setting the parent
		// afterwards keeps the world position, which would shift the local one.
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Picture (string name, float x, float y, GameObject parent = null) {
		GameObject go = Make(name, x, y, parent);
		go.AddComponent<Image>();
		return go;
	}

	// A slide in from below to where the object stands, which the script starts.
	static GameObject Slide (GameObject go) {
		// The target is read before the object is moved to the start, so floor at (0, -300) starts
		// at (0, -900). The tween is left disabled, so nothing moves until the script enables it.
		TweenPosition tween = go.AddComponent<TweenPosition>();
		tween.to = go.transform.localPosition;
		tween.from = go.transform.localPosition + new Vector3(0, -600);
		tween.duration = 0.5f;
		tween.enabled = false;
		go.transform.localPosition = tween.from;
		return go;
	}

	static GameObject Grow (GameObject go) {
		TweenScale tween = go.AddComponent<TweenScale>();
		// Z stays 1. The object is invisible at scale (0, 0) until the tween is enabled.
		tween.from = new Vector3(0, 0, 1);
		tween.to = new Vector3(1, 1, 1);
		tween.duration = 0.3f;
		tween.enabled = false;
		go.transform.localScale = tween.from;
		return go;
	}

	static void Loading () {
		LoadingScript script = Make("Loading").AddComponent<LoadingScript>();
		script.loading = Make("loading", 0, -200);
		// Ten dots 30 apart from x = -135 to 135. Child index is the dot's order, as the loading
		// tests read it.
		for (int i = 0; i < 10; i++) {
			Make("dot-" + i, i * 30 - 135, 0, script.loading);
		}
		script.bg = Picture("bg", 0, 0);
		script.write = Make("write", 0, 0);
		script.pre = Make("pre", -120, 3);
		script.pre.SetActive(false);
		script.abc = Make("abc", 0, -90);
		script.abc.SetActive(false);
		// Named as the scripts look them up, spelling included.
		Make("lodingSound").AddComponent<AudioSource>();
		Make("logoSound").AddComponent<AudioSource>();
	}

	static void Splash () {
		SplashScript script = Make("Splash").AddComponent<SplashScript>();
		script.floor = Slide(Make("floor", 0, -300));
		script.A = Slide(Make("A", -200, 100));
		script.B = Slide(Make("B", 0, 100));
		script.C = Slide(Make("C", 200, 100));
		script.boy = Slide(Picture("boy", 350, -150));
		script.play = Grow(Make("play", -200, -250));
		script.more = Grow(Make("more", 0, -250));
		script.rate = Grow(Make("rate", 200, -250));
		script.leftlight = Make("leftlight", -400, 300);
		script.rightlight = Make("rightlight", 400, 300);

		GameObject effects = Make("SoundEffects");
		effects.AddComponent<AudioSource>();
		SoundEffects sounds = effects.AddComponent<SoundEffects>();
		// Every public AudioClip field is filled from Resources by its own name. Fields of other
		// types are left as they are.
		foreach (FieldInfo clip in typeof(SoundEffects).GetFields()) {
			if (clip.FieldType == typeof(AudioClip)) {
				clip.SetValue(sounds, Resources.Load<AudioClip>(clip.Name));
			}
		}
		effects.AddComponent<DontDestroy>();
		// A new music object is made every time Splash is built. The menu tests expect only one to
		// remain after Splash loads twice.
		GameObject music = Make("bgMusic");
		music.AddComponent<AudioSource>();
		music.AddComponent<General>();

		buttons["play"] = script.playClicked;
		buttons["more"] = script.moreClicked;
		buttons["rate"] = script.rateClicked;
		// "privacy" has no object here; the name only maps to the handler.
		buttons["privacy"] = script.PrivacyClicked;
	}

	static void Selection () {
		SelectionScript script = Make("Selection").AddComponent<SelectionScript>();
		script.capital = Slide(Make("capital", -321, -55));
		script.small = Slide(Make("small", 0, -55));
		script.number = Slide(Make("number", 321, -55));
		// Children of their panel, so they move with its slide. "captial" is the script's field
		// name.
		script.captialA = Picture("captialA", -60, 0, script.capital);
		script.captialB = Picture("captialB", 0, 0, script.capital);
		script.captialC = Picture("captialC", 60, 0, script.capital);
		script.smallA = Picture("smallA", -60, 0, script.small);
		script.smallB = Picture("smallB", 0, 0, script.small);
		script.smallC = Picture("smallC", 60, 0, script.small);
		script.number1 = Picture("number1", -60, 0, script.number);
		script.number2 = Picture("number2", 0, 0, script.number);
		script.number3 = Picture("number3", 60, 0, script.number);

		buttons["capital"] = script.capitalClicked;
		buttons["small"] = script.smallClicked;
		buttons["number"] = script.numberClicked;
		buttons["back"] = script.BackClicked;
	}

	// The letters "A-0", "B-1", ... in a grid; each locked one has its lock as child 0.
	static void Menu (int count, Func<Events, Action> back, bool letterButton) {
		Events events = Make("Events").AddComponent<Events>();
		Picture("bg", 0, 0);
		for (int i = 0; i < count; i++) {
			// Seven columns 100 apart and rows 120 apart: i = 10 gives "K-10" at (0, 80).
			GameObject letter = Make((char)('A' + i) + "-" + i, i % 7 * 100 - 300, 200 - i / 7 * 120);
			letter.AddComponent<SpriteRenderer>();
			// The first 2 numbers or first 4 letters are free and get no lock, so they have no
			// child 0.
			if (i >= (count == 10 ? 2 : 4)) {
				Make("lock", 0, 0, letter).AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lock");
			}
			// letter is declared in the loop body, so each closure keeps its own object.
			buttons[letter.name] = () => events.LoadLetter(letter);
		}
		buttons["back"] = back(events);
		if (letterButton) {
			buttons["letter"] = events.letterClicked;
		}
	}

	static void Writing (int count, Func<int, string> letterName) {
		WritingHandler handler = Make("Letters").AddComponent<WritingHandler>();
		handler.letters = new GameObject[count];
		for (int i = 0; i < count; i++) {
			handler.letters[i] = Shape(letterName(i));
		}
		handler.line = Make("line");
		handler.line.SetActive(false);
		handler.line.AddComponent<LineRenderer>();
		LineRendererAttributes attributes = handler.line.AddComponent<LineRendererAttributes>();
		attributes.material = new Material(Shader.Find("Sprites/Default"));
		attributes.colors = new Color[] { Color.red, new Color(0, 0.6f, 0), new Color(0, 0, 1) };
		handler.stars = Make("stars");
		handler.stars.SetActive(false);
		handler.stars.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("stars");

		Events events = Make("Events").AddComponent<Events>();
		Picture("bg", 0, 0);
		buttons["next"] = events.LoadTheNextLetter;
		buttons["previous"] = events.LoadThePreviousLetter;
		buttons["erase"] = () => events.EraseLetter(null);
		buttons["sound"] = events.playCharacterSound;
		buttons["home"] = () => events.LoadAlphabetMenu(null);
	}

	// The one blank shape of every letter: a stroke through the points 1, 2, 3 from (-2, 2) down to
	// (-2, -2), then a dot at (2, 0) done by a touch. The dot comes first but is traced last.
	static GameObject Shape (string name) {
		GameObject shape = Make(name);
		// Kept inactive. The letter shown is a copy, which the tests find as "A(Clone)".
		shape.SetActive(false);
		shape.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(name);
		TracingPart dot = Make("dot", 0, 0, shape).AddComponent<TracingPart>();
		dot.priority = 2;
		dot.order = new int[] { 4 };
		TracingPoint touch = Make("point-4", 2, 0, dot.gameObject).AddComponent<TracingPoint>();
		// Index 4 matches the dot's order and the point's name.
		touch.index = 4;
		touch.single_touch = true;
		TracingPart stroke = Make("stroke", 0, 0, shape).AddComponent<TracingPart>();
		stroke.priority = 1;
		stroke.order = new int[] { 1, 2, 3 };
		for (int i = 1; i <= 3; i++) {
			// y = 4 - 2i puts points 1, 2 and 3 at y = 2, 0 and -2.
			Make("point-" + i, -2, 4 - 2 * i, stroke.gameObject).AddComponent<TracingPoint>().index = i;
		}
		return shape;
	}
}
