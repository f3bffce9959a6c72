using UnityEngine;
using System;

public class ADManger : MonoBehaviour {

	private bool IsInterstisialsAdReady;
	GoogleMobileAdBanner banner1;
	static ADManger _inter;
	public static int ADHight
	{
		get
		{
			if(inter.banner1 == null)
			{
				return 0;
			}
			if(!inter.banner1.IsOnScreen)
			{
				return 0;
			}
			// Scales the banner's pixel height to the 1280-tall UI. For example, a 100 px banner
			// on a 1920 px screen gives 66.
			int temp = inter.banner1.height * 1280 / Screen.height;
			if(Application.platform == RuntimePlatform.IPhonePlayer 
			   && Screen.height != 1024)
			{
				// On iPhone the height is doubled unless the screen is 1024 tall.
				temp *= 2;
			}
			return temp;
		}
	}

	//Android
	static string androidBanner = "YOUR_ANDROID_BANNER_UNIT_ID";
	static string androidInterstitial = "YOUR_ANDROID_INTERSTITIAL_UNIT_ID";
	public static string getAdmobBannerId { get {
			return androidBanner;
		}
	}
	//iOS
	static string iosBanner = "YOUR_IOS_BANNER_UNIT_ID";
	static string iosInterstitial = "YOUR_IOS_INTERSTITIAL_UNIT_ID";
	static DateTime showDate = new DateTime (2014, 8, 18);
	public static ADManger inter
	{
		get
		{
			// Made on first use and kept across scene loads, so there is a single instance for the
			// whole app.
			if(_inter == null)
			{
				GameObject g = new GameObject();
				g.AddComponent<ADManger>();
				DontDestroyOnLoad(g);
				_inter = g.GetComponent<ADManger>();
			}
			return _inter;
		}
	}

	public void Init()
	{
		// No ads are set up before showDate or when there is no network. In that case banner1
		// stays null, and Hide, Show and ADHight all handle null.
		if(!isShowDate)
		{
			return;
		}

		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("Not Reachable");
			return;
		}
		Debug.Log("InitAD");

		GoogleMobileAd.Init();
		GoogleMobileAd.SetBannersUnitID(androidBanner,iosBanner,string.Empty);
		GoogleMobileAd.SetInterstisialsUnitID(androidInterstitial,iosInterstitial,string.Empty);


		GoogleMobileAd.AddTestDevice("YOUR_TEST_DEVICE_ID");

		
		GoogleMobileAd.controller.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
		GoogleMobileAd.controller.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);

		// Create Bottom Banner
		banner1 = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter,GADBannerSize.SMART_BANNER);

		// Preload so it is ready when we need it
		GoogleMobileAd.LoadInterstitialAd();
	}

	void OnLevelWasLoaded()
	{
		// Sets the ads up after a scene load if Init did not, with the same date and network gating.
		if(banner1 == null)
		{
			Init();
		}
	}


	public static void ShowInterstitial()
	{
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("Not Reachable");
			return;
		}

		// Only a loaded ad is shown; a load is started after every show, for the next one.
		if(inter.IsInterstisialsAdReady)
			GoogleMobileAd.ShowInterstitialAd();
		GoogleMobileAd.LoadInterstitialAd();

	}

	public static void Hide()
	{
		if(inter.banner1 != null)
			inter.banner1.Hide();
	}

	public static void Show()
	{
		if(inter.banner1 != null)
			inter.banner1.Show();
	}


	// When ad loads set flag
	void OnInterstisialsLoaded()
	{
		// Set flag
		IsInterstisialsAdReady = true;
	}
	
	
	// When interstitial opens clear flag until a new ad is loaded
	void OnInterstisialsOpen()
	{
		// Cleared when an interstitial opens, so it shows ready only after a new ad has loaded.
		IsInterstisialsAdReady = false;
	}


	public static bool isShowDate
	{ 
		get
		{
			DateTime currentDate = DateTime.Now;
			// True from showDate onward, compared in local time.
			if (DateTime.Compare(showDate, currentDate) <= 0) 
			{
				Debug.Log ("Is Show AD Date.");
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
