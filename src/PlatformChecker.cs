/*
 * Static helpers that compare Application.platform with a single RuntimePlatform value, or read
 * Application.isWebPlayer, to report which player runs the game; editor platforms other than
 * WindowsEditor match none of them.
 */
using UnityEngine;

public class PlatformChecker : MonoBehaviour
{
	public PlatformChecker ()
	{
	}

	public static bool IsAndroid ()
	{
		return Application.platform == RuntimePlatform.Android;
	}

	public static bool IsIOS ()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer;
	}

	public static bool IsWindows ()
	{
		return Application.platform == RuntimePlatform.WindowsPlayer;
	}

	public static bool isWebPlayer ()
	{
		return Application.isWebPlayer;
	}

	public static bool isFlash ()
	{
		return Application.platform == RuntimePlatform.FlashPlayer;
	}

	public static bool IsWindowsEditor ()
	{
		return Application.platform == RuntimePlatform.WindowsEditor;
	}
}
