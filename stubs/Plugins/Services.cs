// Plain stand-ins of the services the game calls (ads, Google Play, immersive mode, the native
// rate dialog, Umeng analytics): each prints what it is asked, none reaches a server or a device.
using System;
using UnityEngine;

public class GoogleMobileAdBanner
{
	public int height = 150;
	public bool IsOnScreen;

	public void Show()
	{
		IsOnScreen = Application.internetReachability != NetworkReachability.NotReachable;
		Console.WriteLine("Ads: banner show, on screen " + IsOnScreen);
	}

	public void Hide()
	{
		IsOnScreen = false;
		Console.WriteLine("Ads: banner hide");
	}
}

public static class GoogleMobileAd
{
	public static EventDispatcher controller = new EventDispatcher();
	static bool interstitialLoaded;

	public static void Init() { Console.WriteLine("Ads: init"); }
	public static void SetBannersUnitID(string android, string ios, string wp) { Console.WriteLine("Ads: banner unit " + android); }
	public static void SetInterstisialsUnitID(string android, string ios, string wp) { Console.WriteLine("Ads: interstitial unit " + android); }
	public static void AddTestDevice(string id) { Console.WriteLine("Ads: test device " + id); }

	/// <summary>A banner is on screen once created, where an ad can be loaded.</summary>
	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		Console.WriteLine("Ads: create banner " + size + " at " + anchor);
		GoogleMobileAdBanner banner = new GoogleMobileAdBanner();
		banner.Show();
		return banner;
	}

	/// <summary>A new load drops the loaded ad; the next one arrives on the next frame.</summary>
	public static void LoadInterstitialAd()
	{
		Console.WriteLine("Ads: load interstitial");
		interstitialLoaded = false;
		// Here every load succeeds one frame later with no network request; a real interstitial
		// request can take longer or fail to load.
		Engine.later.Add(() =>
		{
			interstitialLoaded = true;
			controller.dispatch("on_interstitial_ad_loaded");
		});
	}

	/// <summary>Only a loaded ad is shown, once.</summary>
	public static void ShowInterstitialAd()
	{
		if (!interstitialLoaded)
		{
			Console.WriteLine("Ads: no interstitial loaded");
			return;
		}
		interstitialLoaded = false;
		Console.WriteLine("Ads: show interstitial");
		controller.dispatch("on_interstitial_ad_opened");
	}
}

namespace SA.Common.Models
{
	public static class SA_Singleton<T> where T : new()
	{
		public static readonly T instance = new T();
	}
}

public class GooglePlayConnection
{
	public void connect() { Console.WriteLine("Google Play: connect"); }
}

public class GooglePlayManager
{
	public void showLeaderBoardById(string id) { Console.WriteLine("Google Play: show leaderboard " + id); }
	public void submitScoreById(string id, long score) { Console.WriteLine("Google Play: submit score " + score + " to " + id); }
}

public static class AndroidNative
{
	public static void enableImmersiveMode() { Console.WriteLine("Android: immersive mode"); }
}

public enum MNDialogResult { RATED, REMIND, DECLINED }

/// <summary>The native rate dialog: it stays open until the host presses one of its buttons.</summary>
public class MobileNativeRateUs : EventDispatcher
{
	public static MobileNativeRateUs open;
	string title, message, yes, later, no;

	public MobileNativeRateUs(string title, string message, string yes, string later, string no)
	{
		this.title = title;
		this.message = message;
		this.yes = yes;
		this.later = later;
		this.no = no;
	}

	public void SetAppleId(string id) { }
	public void SetAndroidAppUrl(string url) { Console.WriteLine("Rate: app url " + url); }

	public void Start()
	{
		open = this;
		Console.WriteLine("Rate dialog: " + title + " / " + message + " [" + yes + "] [" + later + "] [" + no + "]");
	}

	public void Press(MNDialogResult result)
	{
		open = null;
		Console.WriteLine("Rate dialog: " + result);
		dispatch("complete", result);
	}
}

namespace Umeng
{
	public static class Analytics
	{
		public static string AppKey { get; private set; }
		public static string ChannelId { get; private set; }

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			AppKey = appKey;
			ChannelId = channelId;
			Console.WriteLine("Umeng: start " + appKey + " " + channelId);
		}

		public static void SetLogEnabled(bool value) { Console.WriteLine("Umeng: log " + value); }
		public static void onResume(string appKey, string channelId) { Console.WriteLine("Umeng: resume " + appKey + " " + channelId); }
		public static void onPause() { Console.WriteLine("Umeng: pause"); }
		public static void onKillProcess() { Console.WriteLine("Umeng: kill process"); }
	}

	public static class GA
	{
		public static void StartLevel(string level) { Console.WriteLine("Umeng GA: start level " + level); }
	}
}
