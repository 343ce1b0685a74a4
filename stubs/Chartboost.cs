// Ad service stand-in for the Chartboost SDK: there is no ad network here, so no ad is fetched or
// shown; each call is logged.
using UnityEngine;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
		readonly string name;

		CBLocation (string name) {
			this.name = name;
		}

		public override string ToString () {
			return name;
		}
	}

	public class Chartboost {
		public static void setAutoCacheAds (bool autoCacheAds) {
			Engine.Log("Chartboost: setAutoCacheAds " + autoCacheAds);
		}

		public static void cacheInterstitial (CBLocation location) {
			Engine.Log("Chartboost: cacheInterstitial " + location);
		}
	}
}
