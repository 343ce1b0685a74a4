using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Writing screen: shows the letter currentLetterIndex and lets it be traced. Its parts are traced
/// one at a time, the lowest priority first, each through its points in the sequence of its order.
/// </summary>
public class WritingHandler : MonoBehaviour {

	public static int currentLetterIndex;

	public GameObject[] letters;
	public GameObject line;
	public GameObject stars;

	// How near the pointer must come to a point to be on it.
	const float touchDistance = 0.5f;

	GameObject character;
	GameObject starsCopy;
	List<GameObject> lines = new List<GameObject>();
	TracingPart[] parts;
	int partIndex;
	int pointIndex;
	Vector3 pressPosition;
	LineRendererAttributes currentLine;
	SoundEffects MSState;

	void Awake () {
		// Events.Start reads the flag before it looks for the menu's locks, which this scene has not.
		StaticVariables.canCheckLock = false;
	}

	void Start () {
		MSState = GameObject.Find ("SoundEffects").GetComponent<SoundEffects> ();
		if (!isOpen (currentLetterIndex)) {
			currentLetterIndex = 0;
		}
		showCharacter ();
	}

	void Update () {
		if (parts == null || partIndex >= parts.Length) {
			return;
		}
		TracingPart part = parts [partIndex];
		Vector3 position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		position.z = 0;

		if (Input.GetMouseButtonDown (0)) {
			TracingPoint first = getPoint (part, 0);
			if (Vector3.Distance (first.transform.position, position) <= touchDistance) {
				if (first.single_touch) {
					partDone (part);
				} else {
					currentLine = Instantiate (line).GetComponent<LineRendererAttributes> ();
					currentLine.gameObject.SetActive (true);
					currentLine.SetRandomColor ();
					pressPosition = position;
					pointIndex = 1;
				}
			}
		} else if (currentLine != null && Input.GetMouseButton (0)) {
			// The line's Start has run by now, a frame after it was made, and made its Points.
			if (currentLine.Points.Count == 0) {
				currentLine.Points.Add (pressPosition);
			}
			currentLine.Points.Add (position);
			currentLine.NumberOfPoints = currentLine.Points.Count;
			Vector3[] curve = SmoothCurve.MakeSmoothCurve (currentLine.Points.ToArray (), 3);
			currentLine.GetComponent<LineRenderer> ().positionCount = curve.Length;
			currentLine.GetComponent<LineRenderer> ().SetPositions (curve);

			if (Vector3.Distance (getPoint (part, pointIndex).transform.position, position) <= touchDistance) {
				pointIndex++;
				if (pointIndex == part.order.Length) {
					lines.Add (currentLine.gameObject);
					currentLine = null;
					partDone (part);
				}
			}
		} else if (currentLine != null) {
			// Released before the last point: the part starts over.
			Destroy (currentLine.gameObject);
			currentLine = null;
		}
	}

	TracingPoint getPoint (TracingPart part, int orderIndex) {
		foreach (TracingPoint point in part.GetComponentsInChildren<TracingPoint> ()) {
			if (point.index == part.order [orderIndex]) {
				return point;
			}
		}
		return null;
	}

	void partDone (TracingPart part) {
		part.succeded = true;
		partIndex++;
		if (partIndex == parts.Length) {
			MSState.audioClipSound (7, 0);
			starsCopy = Instantiate (stars);
			starsCopy.SetActive (true);
		}
	}

	/// <summary>
	/// The rule of Events.LoadLetter: every letter of a bought mode, else the first four letters or
	/// the first two digits.
	/// </summary>
	bool isOpen (int index) {
		if (StaticVariables.modeSelected == 1) {
			return PlayerPrefs.GetInt ("isPurchasedCapital") == 1 || index <= 3;
		} else if (StaticVariables.modeSelected == 2) {
			return PlayerPrefs.GetInt ("isPurchasedSmall") == 1 || index <= 3;
		}
		return PlayerPrefs.GetInt ("isPurchasedNumber") == 1 || index <= 1;
	}

	void showCharacter () {
		character = Instantiate (letters [currentLetterIndex]);
		character.SetActive (true);
		parts = character.GetComponentsInChildren<TracingPart> ();
		System.Array.Sort (parts, (a, b) => a.priority.CompareTo (b.priority));
		partIndex = 0;
	}

	public void destoryStarsNCharacter () {
		if (starsCopy != null) {
			Destroy (starsCopy);
		}
		if (currentLine != null) {
			Destroy (currentLine.gameObject);
			currentLine = null;
		}
		foreach (GameObject drawn in lines) {
			Destroy (drawn);
		}
		lines.Clear ();
		Destroy (character);
	}

	public void LoadNextLetter () {
		do {
			currentLetterIndex = (currentLetterIndex + 1) % letters.Length;
		} while (!isOpen (currentLetterIndex));
		showCharacter ();
	}

	public void LoadPreviousLetter () {
		do {
			currentLetterIndex = (currentLetterIndex + letters.Length - 1) % letters.Length;
		} while (!isOpen (currentLetterIndex));
		showCharacter ();
	}

	public void characterSound () {
		if (StaticVariables.modeSelected == 3) {
			MSState.audioClipSound (34 + currentLetterIndex, 0);
		} else {
			MSState.audioClipSound (8 + currentLetterIndex, 0);
		}
	}

	/// <summary>
	/// Shows the same letter again with every part untraced.
	/// </summary>
	public void RefreshProcess () {
		showCharacter ();
	}
}
