/*
 * Initializes four ad networks once and exposes static calls that show an ad from one network or
 * from the first one that is ready. Start copies inspector settings into statics, hooks AdMob
 * interstitial events and preloads ads, so the static methods depend on it having run. AdMob
 * readiness is the only state tracked here: the loaded event sets a flag, and the opened event
 * clears it and requests the next interstitial.
 */
using ChartboostSDK;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public enum BannerStyle { Normal, Smart }

	static GoogleMobileAdBanner	banner;
	static bool admobAdLoaded;

	public string admobInterstitialID;
	public string admobBannerID;
	public string unityAdID;
	public string vungleAppID;

	public BannerStyle bannerStyle;
	static BannerStyle admobBannerStyle;

	void Start ()
	{
		// Keeps the object across scene loads so its AdMob event handlers stay subscribed.
		DontDestroyOnLoad(gameObject);

		SA_Singleton<AndroidAdMobController>.instance.OnInterstitialLoaded += OnInterstisialsLoaded;
		SA_Singleton<AndroidAdMobController>.instance.OnInterstitialOpened += OnInterstisialsOpen;

		banner = null;
		// A static copy lets the static ShowAdmobBanner read the inspector choice; before Start
		// runs it holds the enum default, Normal.
		admobBannerStyle = bannerStyle;

		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.cacheRewardedVideo (CBLocation.Default);

		SA_Singleton<AndroidAdMobController>.Instance.Init(admobBannerID);
		SA_Singleton<AndroidAdMobController>.Instance.SetInterstisialsUnitID(admobInterstitialID);

		UnityEngine.Advertisements.Advertisement.Initialize (unityAdID, false);

		Vungle.init (vungleAppID, "Test_iOS", "Test_Windows");

		// Cleared before the load request below, so only a new loaded event enables showing.
		admobAdLoaded = false;

		SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
	}

	public static void ShowUnityAd()
	{
		if (UnityEngine.Advertisements.Advertisement.IsReady () && !UnityEngine.Advertisements.Advertisement.isShowing)
			UnityEngine.Advertisements.Advertisement.Show (); 
	}

	public static void ShowAdmobInterstitial()
	{
		if(admobAdLoaded)
			SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
	}

	public static void ShowAdmobBanner()
	{
		//check if not already created
		if(banner == null)
		{
			// At most one banner exists at a time; calling again while one is shown does nothing.
			if(admobBannerStyle == BannerStyle.Normal)
				banner = SA_Singleton<AndroidAdMobController>.instance.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.BANNER);
			else if(admobBannerStyle == BannerStyle.Smart)
				banner = SA_Singleton<AndroidAdMobController>.instance.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
		}
	}

	public static void DestroyAdmobBanner()
	{
		if(banner != null)
			SA_Singleton<AndroidAdMobController>.instance.DestroyBanner(banner.id);

		// Cleared even when no banner existed, so the next ShowAdmobBanner always creates a new
		// one.
		banner = null;
	}

	public static void ShowChartboostInterstitial()
	{
		if (Chartboost.hasInterstitial (CBLocation.Default))
		{
			Chartboost.showInterstitial (CBLocation.Default);
			// Caching right after showing prepares the next interstitial; when none is ready, the
			// else branch only starts caching and shows nothing.
			Chartboost.cacheInterstitial (CBLocation.Default);
		}

		else
			Chartboost.cacheInterstitial (CBLocation.Default);
	}

	public static void ShowChartboostRewardVideo()
	{
		if (Chartboost.hasRewardedVideo (CBLocation.Default)) 
		{
			Chartboost.showRewardedVideo (CBLocation.Default);
			Chartboost.cacheRewardedVideo (CBLocation.Default);
		} 

		else
			Chartboost.cacheRewardedVideo (CBLocation.Default);
	}

	public static void ShowVungleAd()
	{
		if (Vungle.isAdvertAvailable ())
			Vungle.playAd(false, string.Empty, 6);
	}

	/// <summary>
	/// Tries networks in a fixed priority (Unity Ads, AdMob, Vungle, Chartboost) and shows only the
	/// first one that is ready; if none is, nothing is shown or cached.
	/// </summary>
	public static void ShowAd ()
	{		
		if (UnityEngine.Advertisements.Advertisement.IsReady () && !UnityEngine.Advertisements.Advertisement.isShowing)
			UnityEngine.Advertisements.Advertisement.Show (); 

		else if(admobAdLoaded)
			SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();

		else if (Vungle.isAdvertAvailable ())
			Vungle.playAd(false, string.Empty, 6);

		else if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial (CBLocation.Default);
			Chartboost.cacheInterstitial (CBLocation.Default);
		}
	}

	void OnInterstisialsLoaded()
	{
		admobAdLoaded = true;
	}

	void OnInterstisialsOpen()
	{
		admobAdLoaded = false;
		SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
	}
}
