/*
 * Checks the title screen (Splash), the mode selection screen and the three letter menus. Some
 * tests step Engine.Frame one frame at a time to sample sprites and transforms as they animate.
 * Others tap buttons and wait, then count log lines for sounds, opened URLs and loaded scenes. The
 * last test opens each menu and checks that its background and its letters' animation frames
 * follow that mode's naming.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	/// <summary>
	/// Returns the name of the object's Image sprite, or null when the Image has no sprite yet, so
	/// tests can wait for a sprite to appear.
	/// </summary>
	static string Sprite (string name) {
		Sprite sprite = GameObject.Find(name).GetComponent<Image>().sprite;
		return sprite == null ? null : sprite.name;
	}

	[Fact]
	public void TitleIntroRunsToItsEndAndTheMusicPlaysOnceAcrossScenes () {
		Play.ToSplash();
		List<string> boy = new List<string>();
		// Both arrays start at zero, so the recorded swing range always includes zero.
		float[] lowest = new float[4], highest = new float[4];
		string[] dancers = { "A", "B", "C", "leftlight" };
		for (int frame = 0; frame < 600; frame++) {
			Engine.Frame();
			// Records the boy's sprite only when it changes, so the list holds the sequence of
			// frames shown, not one entry per engine frame.
			if (Sprite("boy") != null && (boy.Count == 0 || boy[boy.Count - 1] != Sprite("boy"))) {
				boy.Add(Sprite("boy"));
			}
			for (int i = 0; i < 4; i++) {
				float z = GameObject.Find(dancers[i]).transform.localEulerAngles.z;
				lowest[i] = System.Math.Min(lowest[i], z);
				highest[i] = System.Math.Max(highest[i], z);
			}
		}
		Assert.Equal(new Vector3(0, -300), GameObject.Find("floor").transform.localPosition);
		Assert.Equal(new Vector3(0, 100), GameObject.Find("B").transform.localPosition);
		Assert.Equal(new Vector3(350, -150), GameObject.Find("boy").transform.localPosition);
		// Forward, three waves, back, and after a pause forward again.
		int[] frames = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 9, 8, 7, 6, 7, 8, 9, 10, 9, 8, 7, 6, 7, 8, 9, 10, 9, 8, 7, 6, 7, 8, 9, 10, 9, 8, 7, 6, 5, 4, 3, 2, 1 };
		// Only the first 43 recorded frames are compared; any later frames are ignored.
		Assert.Equal(frames.Select(frame => "boy-" + frame), boy.Take(frames.Length));
		// The three letters A, B and C swing to plus and minus 5 degrees, while leftlight swings
		// to plus and minus 10 with a looser tolerance of 0.5.
		for (int i = 0; i < 3; i++) {
			Assert.Equal(-5, lowest[i], 0.01f);
			Assert.Equal(5, highest[i], 0.01f);
		}
		Assert.Equal(-10, lowest[3], 0.5f);
		Assert.Equal(10, highest[3], 0.5f);
		foreach (string button in new[] { "play", "more", "rate" }) {
			Assert.Equal(new Vector3(1, 1, 1), GameObject.Find(button).transform.localScale);
		}

		Play.Tap("play");
		Play.Wait(1);
		Play.Tap("small");
		Play.Wait(1);
		Play.Tap("back");
		Play.Wait(1);
		Play.Tap("back");
		Play.Wait(1);
		// Returning twice to Splash still plays the music once and keeps a single bgMusic object,
		// so the music carries over scene loads without a second copy.
		Assert.Equal(2, Play.Count("scene loaded: Splash"));
		Assert.Equal(1, Play.Count("bgMusic: play"));
		Assert.Equal(1, Engine.objects.Count(go => go.name == "bgMusic"));
		Assert.True(GameObject.Find("bgMusic").GetComponent<AudioSource>().isPlaying);
		Play.NoException();
	}

	[Fact]
	public void TitleButtonsSoundAndOpenTheirPagesAndPrivacyFollowsTheSoundPref () {
		Play.ToSplash();
		Play.Tap("more");
		Play.Tap("rate");
		Play.Tap("privacy");
		Play.Wait(0.6f);
		// Each of the three taps plays the same moreGame sound.
		Assert.Equal(3, Play.Count("play one shot moreGame"));
		Assert.Equal(1, Play.Count("OpenURL " + AdNetworkID_Android.MORE_APPS_URL));
		Assert.Equal(1, Play.Count("OpenURL " + AdNetworkID_Android.RateApp_URL));
		Assert.Equal(1, Play.Count("OpenURL http://studio.example/privacy.html"));

		// With Sound set to 1, the privacy tap below plays no sound, so the count stays 3, but the
		// page still opens.
		PlayerPrefs.SetInt("Sound", 1);
		Play.Tap("privacy");
		Play.Wait(0.6f);
		Assert.Equal(3, Play.Count("play one shot moreGame"));
		Assert.Equal(2, Play.Count("OpenURL http://studio.example/privacy.html"));

		Play.Tap("play");
		Assert.Equal(1, Play.Count("play one shot play"));
		// The play sound is immediate, but SelectionScene loads between 0.4 s and 0.6 s after the
		// tap.
		Play.Wait(0.4f);
		Assert.Equal(0, Play.Count("scene loaded: SelectionScene"));
		Play.Wait(0.2f);
		Assert.Equal(1, Play.Count("scene loaded: SelectionScene"));
	}

	[Fact]
	public void PanelsSlideInOneAfterAnotherThenBobAndCycleTheirImages () {
		Play.ToSplash();
		Play.Tap("play");
		string[] panels = { "capital", "small", "number" };
		int[] arrived = new int[3];
		// Frames are counted from 1 so that 0 in arrived can mean not yet arrived.
		for (int frame = 1; frame < 150; frame++) {
			Engine.Frame();
			for (int i = 0; i < 3; i++) {
				// A panel counts as arrived on the first frame its height is exactly -55.
				if (arrived[i] == 0 && GameObject.Find(panels[i]) != null && GameObject.Find(panels[i]).transform.localPosition.y == -55) {
					arrived[i] = frame;
				}
			}
		}
		Assert.True(0 < arrived[0] && arrived[0] < arrived[1] && arrived[1] < arrived[2]);
		Play.Wait(0.5f);
		foreach (string panel in panels) {
			float y = GameObject.Find(panel).transform.localPosition.y;
			// After arriving, each panel bobs strictly between -55 and -72.
			Assert.True(y < -55 && y > -72);
		}
		// Each panel's image cycles through numbered frames: 1 to 6 for the letter panels and 1 to
		// 4 for the number panel.
		Assert.Matches("^1-[1-6]$", Sprite("captialA"));
		Assert.Matches("^small-3-[1-6]$", Sprite("smallC"));
		Assert.Matches("^Number-2-[1-4]$", Sprite("number2"));
	}

	[Fact]
	public void ModeButtonsOpenTheirMenusWhoseBackButtonsComeBack () {
		Play.ToSplash();
		Play.Tap("play");
		Play.Wait(1);
		(string, int, string)[] modes = { ("capital", 1, "AlphabetMenu"), ("small", 2, "SmallSelectionScene"), ("number", 3, "NumberSelectionScene") };
		foreach ((string button, int mode, string menu) in modes) {
			// The log is cleared for each mode, so each count covers one round trip.
			Engine.log.Clear();
			Play.Tap(button);
			Assert.Equal(mode, StaticVariables.modeSelected);
			Play.Wait(0.6f);
			Assert.Equal(1, Play.Count("play one shot characterSel"));
			Assert.Equal(1, Play.Count("scene loaded: " + menu));
			Play.Tap("back");
			Play.Wait(0.6f);
			Assert.Equal(1, Play.Count("play one shot back"));
			Assert.Equal(1, Play.Count("scene loaded: SelectionScene"));
		}
		Play.Tap("back");
		Play.Wait(0.6f);
		// The last cleared log holds the number menu's back and this one, hence 2.
		Assert.Equal(2, Play.Count("play one shot back"));
		Assert.Equal(1, Play.Count("scene loaded: Splash"));
	}

	[Fact]
	public void MenusShowARandomBackgroundAndAnimateRandomLetters () {
		(string, int, string)[] modes = { ("capital", 26, "{0}-"), ("small", 26, "small-{0}-"), ("number", 10, "Number-{1}-") };
		foreach ((string mode, int count, string frame) in modes) {
			Play.ToMenu(mode);
			Assert.Matches("^BG_[1-5]$", Sprite("bg"));
			HashSet<string> animated = new HashSet<string>();
			for (int f = 0; f < 400; f++) {
				Engine.Frame();
				for (int i = 0; i < count; i++) {
					Sprite sprite = GameObject.Find((char)('A' + i) + "-" + i).GetComponent<SpriteRenderer>().sprite;
					if (sprite != null) {
						Assert.StartsWith(string.Format(frame, i + 1, i), sprite.name);
						animated.Add(sprite.name);
					}
				}
			}
			// More than six distinct sprite names over 400 frames shows that several letters or
			// frames were animated.
			Assert.True(animated.Count > 6);
			Play.NoException();
		}
	}
}
