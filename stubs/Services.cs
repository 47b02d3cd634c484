// Stand-ins for the outside services the game talks to: Chartboost (more apps), Google Analytics,
// the phone's share sheet, the ad service (interstitials, banner, rewarded video) and the store's
// billing for the purchase of everything. Each prints what it would do as one line.
using System;

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class Chartboost
	{
		public static bool hasMoreApps(CBLocation location) { return true; }

		public static void showMoreApps(CBLocation location) { Console.WriteLine("chartboost: more apps page (" + location + ")"); }
	}
}

public static class GoogleAnalytics
{
	public static void LogScreenView(string screen) { Console.WriteLine("analytics: screen " + screen); }

	public static void LogEvent(string category, string action, string label, long value)
	{
		Console.WriteLine("analytics: event " + category + " / " + action + " / " + label + " / " + value);
	}
}

public class NativeShare
{
	public static NativeShare Instance { get; } = new NativeShare();

	public void ShareScreenshotWithText(string text) { Console.WriteLine("share: screenshot with \"" + text + "\""); }
}

public enum eAdsLoop { MAINMENU, GAMEOVER, INCENTIVIZED }

public class AdvertisementManager
{
	static AdvertisementManager instance;

	public static AdvertisementManager Instance { get { return instance ?? (instance = new AdvertisementManager()); } }

	/// <summary>Raised when a rewarded video has been watched to the end.</summary>
	public event Action onRewardedVideoWatched;

	/// <summary>A rewarded video here always counts as watched.</summary>
	public void ShowAd(eAdsLoop loop)
	{
		if (loop != eAdsLoop.INCENTIVIZED)
		{
			Console.WriteLine("ad: interstitial " + loop);
			return;
		}
		Console.WriteLine("ad: rewarded video watched");
		onRewardedVideoWatched?.Invoke();
	}

	public void ShowBannerAd() { Console.WriteLine("ad: banner shown"); }

	public void HideBannerAd() { Console.WriteLine("ad: banner hidden"); }

	internal static void Reset() { instance = null; }
}

/// <summary>The store's billing. It answers unpaid; only a test's own call makes it answer paid.</summary>
public static class Billing
{
	static bool paid;

	public static bool Purchase(string productId)
	{
		Console.WriteLine("billing: " + productId + (paid ? " paid" : " not paid"));
		return paid;
	}

	public static void AnswerPaidInThisTest() { paid = true; }

	internal static void Reset() { paid = false; }
}
