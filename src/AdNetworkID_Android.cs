using UnityEngine;

/// <summary>
/// Pages that the title screen's more and rate buttons open, on the site of the privacy page.
/// </summary>
public class AdNetworkID_Android : MonoBehaviour
{
	public const string MORE_APPS_URL = "http://studio.example/apps.html";
	public const string RateApp_URL = "http://studio.example/rate.html";
}
