/*
 * Covers the service hooks: store purchases, ads, local notifications for the coin bonus and
 * energy refill, the name field, Play Games scores and the tap-to-continue screen. Each test
 * checks what these hooks print and save. Timed bonuses are driven by saving past timestamps with
 * Ago, which formats DateTime.Now minus the given seconds with the default ToString. Pending
 * counts the scheduled notifications that carry a given message.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServiceTests : World
{
    static string Ago(double s) => DateTime.Now.AddSeconds(-s).ToString();
    static int Pending(string m) => SA_Singleton<AndroidNotificationManager>.Instance.LoadPendingNotifications(true).Count(n => n.message == m);

    [Fact]
    public void CashPacksAreAnsweredUnpaid()
    {
        PlayerPrefs.SetInt("Cash", 1000);
        Load(2);
        var s = Find<Store>();
        var ids = new[] { "50kcash_1", "110kcash_2", "220kcash_3", "330kcash_4", "450kcash_5", "600kcash_5" };
        // Each Buy method starts a purchase of one product, in order. Every unpaid answer prints
        // one line for its id and leaves cash at 1000.
        Assert.Equal(string.Concat(ids.Select(i => "Billing: " + i + " not paid" + Environment.NewLine)),
            Output(() => { s.Buy1(); s.Buy2(); s.Buy3(); s.Buy4(); s.Buy5(); s.Buy6(); }));
        Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
    }

    [Theory]
    [InlineData("50kcash_1", 50000)]
    [InlineData("110kcash_2", 110000)]
    [InlineData("220kcash_3", 220000)]
    [InlineData("330kcash_4", 330000)]
    [InlineData("450kcash_5", 450000)]
    [InlineData("600kcash_5", 600000)]
    public void PaidPackAddsItsCashAndIsConsumed(string id, int cash)
    {
        PlayerPrefs.SetInt("Cash", 1000);
        Load(2);
        // The stand-in never pays: answer paid as the plug-in would.
        var paid = (Action<BillingResult>)typeof(AndroidInAppPurchaseManager)
            .GetField("ActionProductPurchased", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        // Invoking the private static purchase callback with a successful result credits the
        // pack's amount on top of 1000 and consumes the product.
        Assert.Contains("Billing: " + id + " consumed", Output(() => paid(new BillingResult(true, id))));
        Assert.Equal(1000 + cash, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void RewardVideoButtonFollowsChartboost()
    {
        Load(0);
        Load(2);
        Find<MenuManger>().othermenuopen(Named("StoreMenu"));
        Step();
        // The reward button shows while a video is cached. Showing it through the store prints one
        // line. After a second, direct show, the button hides and RewardVideoBtn prints nothing,
        // and one frame later the button is back.
        Assert.True(Shown("RewardVideoButton"));
        var store = Find<Store>();
        Assert.Equal("Chartboost: rewarded video at Default shown", Output(store.RewardVideoBtn).Trim());
        ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default); // the cached video is used up
        Step();
        Assert.False(Shown("RewardVideoButton"));
        Assert.Equal("", Output(store.RewardVideoBtn));
        Step();
        Assert.True(Shown("RewardVideoButton"));
    }

    [Fact]
    public void AdsManagerStaysAndShowsAdsInOrder()
    {
        Load(0);
        var ads = Find<AdsManager>();
        Load(1);
        // The ad manager found in scene 0 is still the same live instance after scene 1 loads.
        Assert.True(ads && Find<AdsManager>() == ads);
        // An interstitial shown is reloaded a frame later, so the next ad in the same frame falls through.
        foreach (var ad in new[] { "Unity Ads: video ad", "AdMob: interstitial interstitial-unit", "Vungle: video ad", "Chartboost: interstitial at Default" })
            Assert.Equal(ad + " shown", Output(AdsManager.ShowAd).Trim());
        // Showing the banner twice prints one creation line, and destroying it twice prints one
        // removal line, so repeated calls are ignored.
        Assert.Equal("AdMob: banner 1 banner-unit BANNER at UpperCenter",
            Output(() => { AdsManager.ShowAdmobBanner(); AdsManager.ShowAdmobBanner(); }).Trim());
        Assert.Equal("AdMob: banner 1 removed", Output(() => { AdsManager.DestroyAdmobBanner(); AdsManager.DestroyAdmobBanner(); }).Trim());
    }

    [Fact]
    public void BonusAndRefillPopupsCloseWithClick()
    {
        // A coin time 25 h ago and an energy timer started 31 min ago have both expired. The load
        // pays 10000 cash, fills energy and shows both popups with the countdown hidden, and each
        // close plays a click sound.
        PlayerPrefs.SetString("CoinInitialTime", Ago(25 * 3600));
        PlayerPrefs.SetInt("Fisttime", 1);
        PlayerPrefs.SetInt("EnergyTimerSet", 1);
        PlayerPrefs.SetString("EnergyInitialTime", Ago(31 * 60));
        Load(2);
        Assert.Equal(10000, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Energy"));
        Assert.True(Shown("CoinPopup") && Shown("EnergyPopup") && !Shown("EnergyRefillTimer"));
        var n = Find<NotificationsScript>();
        Assert.Equal("Sound click\nSound click\n", Output(() => { n.CloseCoinNotification(); n.CloseEnergyNotification(); }).Replace("\r", ""));
        Assert.False(Shown("CoinPopup") || Shown("EnergyPopup"));
    }

    [Fact]
    public void CoinBonusFirstRunOnlySchedulesThenPaysOnceForManyDays()
    {
        // On the very first run the bonus is only scheduled: no cash, no popup and one pending
        // notification. Three days later a single load pays 10000 once, not once per day, and
        // still leaves exactly one pending notification.
        Load(2);
        var msg = Find<NotificationsScript>().coinNotMsg;
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
        Assert.False(Shown("CoinPopup"));
        Assert.Equal(1, Pending(msg));
        PlayerPrefs.SetString("CoinInitialTime", Ago(3 * 86400));
        Load(2);
        EngineHost.Run(1);
        Assert.Equal(10000, PlayerPrefs.GetInt("Cash"));
        Assert.True(Shown("CoinPopup"));
        Assert.Equal(1, Pending(msg));
    }

    [Fact]
    public void EnergyCountdownReadsMinutesSecondsAndRefillsAtZero()
    {
        PlayerPrefs.SetInt("Fisttime", 1);
        Load(2);
        var msg = Find<NotificationsScript>().energyNotMsg;
        Assert.True(Shown("EnergyRefillTimer"));
        // Sleeping to the next whole second makes the saved time just over 124 s old when the
        // frames run. The remaining 1800 − 124.x = 1675.x s is shown as 27:55.
        System.Threading.Thread.Sleep(1000 - DateTime.Now.Millisecond);
        PlayerPrefs.SetString("EnergyInitialTime", Ago(124)); // saved without the fraction: just over 124 s
        Step();
        Step();
        Assert.Equal("27:55", TextOf("EnergyRefillTimer"));
        Assert.Equal(1, Pending(msg));
        // At a full 30 minutes the label reads 00:00, energy refills to 1, the popup replaces the
        // countdown and the scheduled notification is cancelled.
        PlayerPrefs.SetString("EnergyInitialTime", Ago(30 * 60));
        Step();
        Assert.Equal("00:00", TextOf("EnergyRefillTimer"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Energy"));
        Assert.True(Shown("EnergyPopup") && !Shown("EnergyRefillTimer"));
        Assert.Equal(0, Pending(msg));
    }

    [Fact]
    public void FinalNameSavesAndLabelsShowIt()
    {
        Load(1);
        Find<InputField>().text = "Ann";
        // FinalName saves the field text as PlayerName and updates the label in the same call.
        Find<UpdateInputField>().FinalName();
        Assert.Equal("Ann", PlayerPrefs.GetString("PlayerName"));
        Assert.Equal("Ann", TextOf("NameLabel"));
    }

    [Fact]
    public void PlayGamesConnectsPostsWinsAndUnlocksAchievement()
    {
        PlayerPrefs.SetInt("TotalWins", 7);
        PlayerPrefs.SetInt("Achievement", 1);
        PlayerPrefs.SetInt("AchievementNo", 1);
        Load(2);
        // The account label reads NOT CONNECTED until the first frame connects, and that frame
        // posts TotalWins 7. Within a second the achievement chosen by AchievementNo 1 is unlocked
        // and the Achievement flag is cleared.
        Assert.Equal("NOT CONNECTED", TextOf("PlayGamesAccount"));
        Assert.Contains("score 7 posted to total_wins", Output(() => Step()));
        Assert.Equal("Player", TextOf("PlayGamesAccount"));
        Assert.Contains("achievement mission_2_won unlocked", Output(() => EngineHost.Run(1)));
        Assert.Equal(0, PlayerPrefs.GetInt("Achievement"));
        var g = Find<GPSScript>();
        var shown = Output(() => { g.ShowAchievementUI(); g.ShowLeaderboardUI(); });
        Assert.Contains("achievements mission_2_won", shown);
        Assert.Contains("leaderboards total_wins 7", shown);
    }

    [Fact]
    public void TapLoadsNextSceneOnceAfterHalfSecond()
    {
        Load(0);
        var tap = Find<TaptoContinue>();
        // Repeated taps during the 0.5 s delay still queue only one LoadLevel invoke. The scene is
        // still 0 at 0.4 s and has become 1 by 0.6 s.
        tap.LoadMenu();
        EngineHost.Run(0.2f);
        tap.LoadMenu();
        tap.LoadMenu();
        Assert.True(Shown("LoadingScreen"));
        Assert.Single(EngineHost.invokes, i => i.method == "LoadLevel");
        EngineHost.Run(0.2f);
        Assert.Equal(0, Application.loadedLevel);
        EngineHost.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }
}
