/*
 * Checks the writing scene by tracing letters, either with Program.Drag or by setting Input and
 * stepping Engine.Frame, and counts drawn lines with Play.Lines. For the first letter of each
 * mode, the stroke and then the dot complete the letter: one line remains, cheering plays once and
 * stars appear. Other tests cover tracing in the wrong order, the erase, next, previous, sound and
 * home buttons, locked letters that open only after a purchase, and the canCheckLock flag.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WritingTests {

	[Fact]
	public void TracingEachPartInOrderLeavesItsLineThenCheersWithStars () {
		(string, string, string)[] modes = { ("capital", "A(Clone)", "A"), ("small", "a(Clone)", "A"), ("number", "0(Clone)", "zero") };
		foreach ((string mode, string shown, string voice) in modes) {
			Play.ToWriting(mode, "A-0");
			Assert.NotNull(GameObject.Find(shown));
			Play.Tap("sound");
			Assert.EndsWith("play one shot " + voice, Engine.log[Engine.log.Count - 1]);

			Program.Drag(Play.stroke);
			Assert.Equal(1, Play.Lines());
			Assert.Equal(0, Play.Count("cheering"));
			Program.Drag(Play.dot);
			Assert.Equal(1, Play.Lines());
			Assert.Equal(1, Play.Count("play one shot cheering"));
			Assert.NotNull(GameObject.Find("stars(Clone)"));
			Play.NoException();
		}
		// The line's curve of no points is empty.
		Assert.Empty(SmoothCurve.MakeSmoothCurve(new Vector3[0], 3));
	}

	[Fact]
	public void WrongOrderAPressElsewhereOrTheLaterPartFirstDrawNothing () {
		Play.ToWriting("capital", "A-0");
		Program.Drag(Play.dot);
		// Neither the dot before the stroke nor a drag that turns back partway draws a line.
		Program.Drag(new Vector3(-2, 2), new Vector3(-2, -2), new Vector3(-2, 0));
		Assert.Equal(0, Play.Lines());

		// The press starts at (0, 1), off the letter, and only then moves onto the stroke's start,
		// so a stroke must begin with the press itself.
		Input.button0 = true;
		Input.mousePosition = new Vector3(0, 1);
		Engine.Frame();
		Input.mousePosition = new Vector3(-2, 2);
		Engine.Frame();
		Assert.Equal(0, Play.Lines());
		Input.button0 = false;
		Engine.Frame();

		Program.Drag(Play.stroke);
		Program.Drag(Play.dot);
		Assert.Equal(1, Play.Lines());
		Assert.Equal(1, Play.Count("play one shot cheering"));
	}

	[Fact]
	public void ButtonsEraseStepThroughOpenLettersAndGoHome () {
		Play.ToWriting("capital", "A-0");
		Program.Drag(Play.stroke);
		// Erasing removes the line and the progress: the dot afterwards brings no cheering, and
		// the stroke must be drawn again.
		Play.Tap("erase");
		Assert.Equal(1, Play.Count("play one shot eraser"));
		Assert.Equal(0, Play.Lines());
		Program.Drag(Play.dot);
		Assert.Equal(0, Play.Count("cheering"));
		Program.Drag(Play.stroke);
		Assert.Equal(1, Play.Lines());

		// Only A-0 to D-3 are free in capital, so next wraps from D back to A, and each change
		// clears the drawn lines.
		foreach (string shown in new[] { "B(Clone)", "C(Clone)", "D(Clone)", "A(Clone)" }) {
			Play.Tap("next");
			Assert.NotNull(GameObject.Find(shown));
			Assert.Equal(0, Play.Lines());
		}
		// Previous from A wraps to index 3, the last free letter.
		Play.Tap("previous");
		Assert.Equal(3, WritingHandler.currentLetterIndex);
		Assert.Null(GameObject.Find("A(Clone)"));
		// All four next taps and the previous tap play the same "next" sound.
		Assert.Equal(5, Play.Count("play one shot next"));
		Play.Tap("sound");
		Assert.Equal(1, Play.Count("play one shot D"));

		Play.Tap("home");
		Assert.Equal(1, Play.Count("play one shot home"));
		Play.Wait(0.6f);
		// Home brings the music back to full volume and reloads AlphabetMenu for the second time.
		Assert.Equal(1f, GameObject.Find("bgMusic").GetComponent<AudioSource>().volume);
		Assert.Equal(2, Play.Count("scene loaded: AlphabetMenu"));
		Play.NoException();
	}

	[Fact]
	public void LockedLettersAreNeverShownUntilTheModeIsBought () {
		// LoadLetter sets the index before its check, and the letter button opens the scene with none.
		Play.ToMenu("capital");
		Play.Tap("K-10");
		Play.Tap("letter");
		Play.Wait(0.1f);
		// Without a purchase the index falls back to 0 and A is shown instead of K.
		Assert.Equal(0, WritingHandler.currentLetterIndex);
		Assert.NotNull(GameObject.Find("A(Clone)"));
		Play.Tap("previous");
		Assert.Equal(3, WritingHandler.currentLetterIndex);

		Play.ToMenu("capital");
		GameObject.Find("Events").GetComponent<Events>().PurchaseSuccessful("capital");
		Play.Tap("K-10");
		Play.Wait(0.1f);
		Assert.NotNull(GameObject.Find("K(Clone)"));
		HashSet<int> shown = new HashSet<int>();
		// After the purchase, 26 next taps reach 26 distinct indices, so every letter is in the
		// cycle.
		for (int i = 0; i < 26; i++) {
			Play.Tap("next");
			shown.Add(WritingHandler.currentLetterIndex);
		}
		Assert.Equal(26, shown.Count);
		Play.NoException();
	}

	[Fact]
	public void TheWritingSceneClearsCanCheckLockAndHomeSetsItBack () {
		Play.ToMenu("small");
		GameObject.Find("Events").GetComponent<Events>().PurchaseSuccessful("small");
		Play.Tap("E-4");
		Play.Wait(0.1f);
		// The writing scene clears canCheckLock, and home sets it again; back in the menu, E-4
		// shows no lock because small was bought.
		Assert.False(StaticVariables.canCheckLock);
		Play.Tap("home");
		Play.Wait(0.6f);
		Assert.True(StaticVariables.canCheckLock);
		Assert.False(Play.LockShown("E-4"));
		Play.NoException();
	}
}
