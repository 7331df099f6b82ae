// Stand-ins for the ad SDKs that the level calls (admob, Heyzap, AppLovin, ChartboostSDK). No ad is
// fetched or shown: an interstitial is ready from its load, fetch or preload until it is shown, and each
// show and banner is written to the engine stand-in's log.
using UnityEngine;

namespace admob
{
	public class AdSize
	{
		public static AdSize SmartBanner = new AdSize ();
	}

	public class AdPosition
	{
		public const int TOP_CENTER = 1;
	}

	public class Admob
	{
		static Admob instance = new Admob ();
		string banner;
		bool interstitialReady;

		public static Admob Instance ()
		{
			return instance;
		}

		public void initAdmob (string bannerId, string interstitialId)
		{
		}

		public void showBannerRelative (AdSize size, int position, int marginY, string name)
		{
			banner = name;
			Engine.Log ("ad AdMob banner " + name + " shown");
		}

		public void removeBanner (string name)
		{
			if (banner == name)
			{
				banner = null;
				Engine.Log ("ad AdMob banner " + name + " removed");
			}
		}

		public void loadInterstitial ()
		{
			interstitialReady = true;
		}

		public bool isInterstitialReady ()
		{
			return interstitialReady;
		}

		public void showInterstitial ()
		{
			if (interstitialReady)
			{
				interstitialReady = false;
				Engine.Log ("ad AdMob interstitial");
			}
		}
	}
}

namespace Heyzap
{
	public class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start (string publisherId, int options)
		{
		}
	}

	public class HZInterstitialAd
	{
		static bool available;

		public static void fetch ()
		{
			available = true;
		}

		public static bool IsAvailable ()
		{
			return available;
		}

		public static void Show ()
		{
			if (available)
			{
				available = false;
				Engine.Log ("ad Heyzap interstitial");
			}
		}
	}
}

public class AppLovin
{
	static bool preloaded;

	public static void SetSdkKey (string key)
	{
	}

	public static void InitializeSdk ()
	{
	}

	public static void SetUnityAdListener (string gameObjectName)
	{
	}

	public static void PreloadInterstitial ()
	{
		preloaded = true;
	}

	public static bool HasPreloadedInterstitial ()
	{
		return preloaded;
	}

	public static void ShowInterstitial ()
	{
		if (preloaded)
		{
			preloaded = false;
			Engine.Log ("ad AppLovin interstitial");
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static CBLocation HomeScreen = new CBLocation ();
	}

	public class Chartboost
	{
		// Nothing caches a Chartboost interstitial, so none is ever ready to show.
		public static void showInterstitial (CBLocation location)
		{
		}
	}
}
