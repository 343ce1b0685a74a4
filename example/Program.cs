// The start: it does the host's part and no more. It loads the first scene of the build's list, runs
// the frame loop and reads typed commands on standard input, one a line, until the input ends:
//   wait SECONDS        run that much game time
//   tap NAME            what the button of that name calls
//   drag X,Y X,Y ...    press at the first point, move through the others, release at the last
//   show                each active object with its position and sprite, or its line's point count
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	public static void Main () {
		Engine.logged = Console.WriteLine;
		Start();
		string command;
		while ((command = Console.ReadLine()) != null) {
			Do(command);
		}
	}

	public static void Start () {
		Engine.Reset();
		Scenes.Register();
		SceneManager.LoadScene("Loading");
	}

	public static void Do (string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		switch (words[0]) {
		case "wait":
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "tap":
			Tap(words[1]);
			break;
		case "drag":
			Drag(words.Skip(1).Select(Point).ToArray());
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("commands: wait SECONDS, tap NAME, drag X,Y X,Y ..., show");
			break;
		}
	}

	static Vector3 Point (string text) {
		string[] xy = text.Split(',');
		return new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
	}

	// The button's call, then a frame.
	public static void Tap (string name) {
		Action click;
		if (!Scenes.buttons.TryGetValue(name, out click)) {
			Engine.Log("no button " + name + " here; there are: " + string.Join(", ", Scenes.buttons.Keys));
			return;
		}
		try {
			click();
		} catch (Exception e) {
			Engine.Log("Exception: " + e.GetType().Name + ": " + e.Message);
		}
		Engine.Frame();
	}

	// A frame at each point, the button held, then a frame with it released.
	public static void Drag (params Vector3[] points) {
		Input.button0 = true;
		foreach (Vector3 point in points) {
			Input.mousePosition = point;
			Engine.Frame();
		}
		Input.button0 = false;
		Engine.Frame();
	}

	static void Show () {
		foreach (GameObject go in Engine.objects.Where(go => go.activeInHierarchy)) {
			string text = go.name + " at " + go.transform.position;
			LineRenderer line = go.GetComponent<LineRenderer>();
			Image image = go.GetComponent<Image>();
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (line != null) {
				text += ", line of " + line.positionCount + " points";
			} else if (image != null && image.sprite != null) {
				text += ", sprite " + image.sprite.name;
			} else if (sprite != null && sprite.sprite != null) {
				text += sprite.enabled ? ", sprite " + sprite.sprite.name : ", sprite hidden";
			}
			Console.WriteLine("  " + text);
		}
	}
}
