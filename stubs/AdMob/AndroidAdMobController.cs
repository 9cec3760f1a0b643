// Stand-in for the AdMob plug-in: an interstitial asked for is loaded a frame later
// (OnInterstitialLoaded) and used up when shown (OnInterstitialOpened); banners get ids and are removed by id.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoogleMobileAdBanner
{
    public int id { get; }
    public GoogleMobileAdBanner(int id) => this.id = id;
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
    public event Action OnInterstitialLoaded = delegate { };
    public event Action OnInterstitialOpened = delegate { };

    readonly List<int> banners = new List<int>();
    string bannerUnitId, interstitialUnitId;
    bool interstitialLoaded;

    public void Init(string adUnitId) => bannerUnitId = adUnitId;

    public void SetInterstisialsUnitID(string adUnitId) => interstitialUnitId = adUnitId;

    public void LoadInterstitialAd() => StartCoroutine(LoadInterstitial());

    /// <summary>
    /// Loading always succeeds one frame later; a real ad request can fail to load, which this stub
    /// never reports.
    /// </summary>
    IEnumerator LoadInterstitial()
    {
        yield return null;
        interstitialLoaded = true;
        OnInterstitialLoaded();
    }

    public void ShowInterstitialAd()
    {
        if (!interstitialLoaded)
            return;
        interstitialLoaded = false;
        Console.WriteLine("AdMob: interstitial " + interstitialUnitId + " shown");
        OnInterstitialOpened();
    }

    public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        int id = banners.Count == 0 ? 1 : banners[banners.Count - 1] + 1;
        banners.Add(id);
        Console.WriteLine($"AdMob: banner {id} {bannerUnitId} {size} at {anchor}");
        return new GoogleMobileAdBanner(id);
    }

    public void DestroyBanner(int id)
    {
        if (banners.Remove(id))
            Console.WriteLine($"AdMob: banner {id} removed");
    }
}
