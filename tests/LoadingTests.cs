/*
 * Checks the loading screen's timeline, the sound-effect lookup by index and the platform checks.
 * The loading test moves through simulated time and checks each phase. The dots rise in turn with
 * the loading sound. By 10.1 s the loader is gone and its sound has stopped. At 13.1 s the logo
 * parts are at rest, and Splash loads by 13.6 s. The sound test checks which clip each index plays
 * after its delay. The platform test sets every RuntimePlatform value in turn.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LoadingTests {

	/// <summary>
	/// Reads the height of the loader's indexth child, one of the bouncing dots; above zero means
	/// that dot is raised.
	/// </summary>
	static float Dot (int index) {
		return GameObject.Find("loading").transform.GetChild(index).localPosition.y;
	}

	[Fact]
	public void DotsBounceWithTheSoundThenTheLogoChainLoadsSplash () {
		Play.NewGame();
		// At 1.2 s dot 0 is up while dot 5 is still at rest, and 0.5 s later dot 5 has risen, so
		// the dots rise one after another.
		Play.Wait(1.2f);
		Assert.True(Dot(0) > 0);
		Assert.Equal(0, Dot(5));
		Assert.Equal(1, Play.Count("lodingSound: play"));
		Play.Wait(0.5f);
		Assert.True(Dot(5) > 0);

		Play.Wait(8.4f);
		Assert.Null(GameObject.Find("loading"));
		Assert.Equal("white_bg", GameObject.Find("bg").GetComponent<Image>().sprite.name);
		Assert.Equal(1, Play.Count("lodingSound: stop"));

		Play.Wait(3);
		Assert.Equal(1, Play.Count("logoSound: play"));
		Assert.Equal(new Vector3(1, 1, 1), GameObject.Find("write").transform.localScale);
		Assert.Equal(new Vector3(-120, 90, 0), GameObject.Find("pre").transform.localPosition);
		Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("abc").transform.localEulerAngles);
		Assert.Equal(0, Play.Count("scene loaded: Splash"));
		Play.Wait(0.5f);
		Assert.Equal(1, Play.Count("scene loaded: Splash"));

		// Ad caching is asked once by the loading screen, and not again when it is loaded again.
		Assert.Equal(2, Play.Count("Chartboost: cacheInterstitial"));
		// The scene is reloaded directly and not through Play.NewGame, so the static flags NewGame
		// resets keep their values.
		SceneManager.LoadScene("Loading");
		Play.Wait(1);
		Assert.Equal(2, Play.Count("Chartboost: cacheInterstitial"));
		Play.NoException();
	}

	[Fact]
	public void SoundsByIndexAreTheUiSoundsTheLettersAndTheDigits () {
		Play.ToSplash();
		SoundEffects sounds = GameObject.Find("SoundEffects").GetComponent<SoundEffects>();
		(int, string)[] clips = { (0, "play"), (7, "cheering"), (8, "A"), (10, "C"), (33, "Z"), (34, "zero"), (41, "seven"), (43, "nine"), (44, null), (-1, null) };
		foreach ((int index, string clip) in clips) {
			Engine.log.Clear();
			// With a delay of 0.2 s the log is still empty at 0.1 s, and exactly one line appears
			// by 0.2 s.
			sounds.audioClipSound(index, 0.2f);
			Play.Wait(0.1f);
			Assert.Empty(Engine.log);
			Play.Wait(0.1f);
			if (clip == null) {
				Assert.Empty(Engine.log);
			} else {
				Assert.EndsWith("SoundEffects: play one shot " + clip, Assert.Single(Engine.log));
			}
		}
	}

	[Fact]
	public void EachPlatformCheckAnswersForItsOwnPlatformOnly () {
		foreach (RuntimePlatform platform in Enum.GetValues<RuntimePlatform>()) {
			Application.platform = platform;
			Assert.Equal(platform == RuntimePlatform.Android, PlatformChecker.IsAndroid());
			Assert.Equal(platform == RuntimePlatform.IPhonePlayer, PlatformChecker.IsIOS());
			Assert.Equal(platform == RuntimePlatform.WindowsPlayer, PlatformChecker.IsWindows());
			Assert.Equal(platform == RuntimePlatform.WindowsEditor, PlatformChecker.IsWindowsEditor());
			Assert.Equal(platform == RuntimePlatform.FlashPlayer, PlatformChecker.isFlash());
			Assert.Equal(platform == RuntimePlatform.OSXWebPlayer || platform == RuntimePlatform.WindowsWebPlayer, PlatformChecker.isWebPlayer());
		}
		// Leaves the platform set to LinuxPlayer for the tests that run after this one.
		Application.platform = RuntimePlatform.LinuxPlayer;
	}
}
