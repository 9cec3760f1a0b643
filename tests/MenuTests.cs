/*
 * Drives the main menu scene (build index 2) and the name scene (index 1), then checks what the
 * menu code saves to PlayerPrefs and what it shows on screen. Each test seeds PlayerPrefs before
 * Load, because the scene's Start reads them on the first frame. The test then calls MenuManger,
 * UpGradesScript or Horse_TeamSkin_Managment methods directly and reads back prefs, label texts
 * and which objects are active. Panel lists the four mission actions, and Offered requires exactly
 * one of them to be active. Stats sets the "once" flag along with the stats, and the tests rely on
 * it to keep seeded stats from being overwritten by the first-launch defaults.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : World
{
    /// <summary>
    /// These are the mission panel's possible actions. In every state these tests set up, exactly
    /// one of them is active.
    /// </summary>
    static readonly string[] Panel = { "AcceptButton", "UpgradeButton", "LockImage", "BuyEnergyButton" };
    /// <summary>
    /// This reads activeSelf rather than activeInHierarchy, which Shown uses, so an action counts
    /// as offered even while its parent panel is hidden.
    /// </summary>
    static bool On(string n) => Named(n).activeSelf;
    /// <summary>
    /// Each pair is written as a float pref in order, so if a key appears twice the later value
    /// wins.
    /// </summary>
    static void Set(params (string k, float v)[] prefs) { foreach (var p in prefs) PlayerPrefs.SetFloat(p.k, p.v); }
    /// <summary>
    /// The four stats go in the order speed, acceleration, stamina, finish. Setting "once" makes
    /// Load keep these values instead of writing the defaults.
    /// </summary>
    static void Stats(float s, float a, float st, float f)
    {
        PlayerPrefs.SetInt("once", 1);
        Set(("SpeedValue", s), ("AccValue", a), ("StaminaValue", st), ("FinishValue", f));
    }
    /// <summary>
    /// Assert.Single with a predicate returns the one panel name whose object is active. It fails
    /// if none or more than one is active.
    /// </summary>
    static string Offered() => Assert.Single(Panel, On);

    [Fact]
    public void FirstLaunchSetsDefaultsOnce()
    {
        // With no saved prefs, the first menu load writes the stats 167/170/149/160, full energy
        // and a three-character skin string of zeros.
        Load(2);
        Assert.Equal(new[] { 167f, 170f, 149f, 160f }, new[] { "SpeedValue", "AccValue", "StaminaValue", "FinishValue" }.Select(k => PlayerPrefs.GetFloat(k)));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Energy"));
        Assert.Equal("000", PlayerPrefs.GetString("HorseSkins"));
        // These changed values must survive a second load, which shows the defaults are written
        // only when none exist yet.
        Set(("SpeedValue", 200), ("Energy", 0.5f));
        PlayerPrefs.SetString("HorseSkins", "010");
        Load(2);
        Assert.Equal(200f, PlayerPrefs.GetFloat("SpeedValue"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Energy"));
        Assert.Equal("010", PlayerPrefs.GetString("HorseSkins"));
        // An empty saved name makes the name scene fall back to "Rider" in both the input field
        // and the label.
        PlayerPrefs.SetString("PlayerName", "");
        Load(1);
        Assert.Equal("Rider", Named("NameField").GetComponent<InputField>().text);
        Assert.Equal("Rider", TextOf("NameLabel"));
    }

    [Fact]
    public void MissionPanelShowsRequirements()
    {
        // One cleared level unlocks the second mission, so selecting index 1 shows its
        // requirements instead of the lock.
        PlayerPrefs.SetInt("levelscleared", 1);
        Load(2);
        Assert.Equal("AcceptButton", Offered());
        Find<MenuManger>().Level_selected(1);
        // Mission 2 asks for 170/173/152/163, three above each default stat. Every stat falls
        // short, so Upgrade replaces Accept.
        Assert.Equal(new[] { "170", "173", "152", "163" }, new[] { "Speed", "Acceleration", "Stamina", "Finish" }.Select(s => TextOf(s + "Required")));
        Assert.Equal("163", TextOf("FinishRequiredDetail"));
        Assert.True(On("Mission2Graphic") && !On("Mission1Graphic"));
        Assert.Equal("UpgradeButton", Offered());
    }

    [Fact]
    public void AcceptLoadsTheMissionAfterThreeSeconds()
    {
        // MissionSelected 1 is the mission that loads scene 4. The load waits 3 s, so at 2.9 s
        // scene 2 is still current and at 3.1 s scene 4 has replaced it.
        PlayerPrefs.SetInt("MissionSelected", 1);
        Load(2);
        Find<MenuManger>().Load_Level1();
        Assert.True(Shown("Loading"));
        EngineHost.Run(2.9f);
        Assert.Equal(2, Application.loadedLevel);
        EngineHost.Run(0.2f);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void SoundTogglesMute()
    {
        // A "foo" value of 1 at load gives volume 0 and the SoundOff sprite. Sound flips all
        // three: the pref becomes 0, the volume 1 and the sprite SoundOn.
        PlayerPrefs.SetInt("foo", 1);
        Load(2);
        var img = Named("SoundButton").GetComponent<Image>();
        Assert.Equal((0f, "SoundOff"), (AudioListener.volume, img.sprite.name));
        Find<MenuManger>().Sound();
        Assert.Equal((0, 1f, "SoundOn"), (PlayerPrefs.GetInt("foo"), AudioListener.volume, img.sprite.name));
    }

    [Fact]
    public void QualityButtonsSetLevel()
    {
        Load(2);
        var m = Find<MenuManger>();
        // High, Med and Low set quality levels 2, 1 and 0, and each call overrides the previous
        // one.
        m.High_Quality();
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        m.Med_Quality();
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        m.Low_Quality();
        Assert.Equal(0, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void MenuButtonsSwitchPanelsQuitAndOpenLinks()
    {
        Load(2);
        var m = Find<MenuManger>();
        // othermenuopen activates the given panel and OtherMenu deactivates it. The null call must
        // complete without throwing.
        m.othermenuopen(Named("StoreMenu"));
        Assert.True(Shown("StoreMenu"));
        m.OtherMenu(Named("StoreMenu"));
        Assert.False(Shown("StoreMenu"));
        m.OtherMenu(null);
        // MoreApps and OpenGame only print an "Open" line with their URL, which Output captures.
        // Quit prints a line and sets QuitRequested.
        Assert.Equal("Open https://play.google.com/store/apps/dev?id=DEVELOPER_ID", Output(m.MoreApps).Trim());
        Assert.Equal("Open game-link", Output(() => m.OpenGame("game-link")).Trim());
        Assert.Contains("Quit", Output(m.Quit));
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void BuyEnergyGivesUnlimitedEnergy()
    {
        // With Fisttime set, no energy default is written, so energy reads 0, the panel offers
        // BuyEnergy and the label shows 0%.
        PlayerPrefs.SetInt("Fisttime", 1);
        PlayerPrefs.SetInt("Cash", 200000);
        Load(2);
        Assert.Equal("BuyEnergyButton", Offered());
        Assert.Equal("0%", TextOf("EnergyText"));
        var menu = Find<MenuManger>();
        // The first purchase costs the full 200000 and leaves cash at 0. It fills energy, sets
        // InfiniteEnergy and turns the offer into Accept. The second purchase, with no cash left,
        // opens the store instead.
        menu.BuyEnergyFunction();
        Assert.Equal((1f, 1, 0), (PlayerPrefs.GetFloat("Energy"), PlayerPrefs.GetInt("InfiniteEnergy"), PlayerPrefs.GetInt("Cash")));
        Assert.Equal("AcceptButton", Offered());
        Assert.Equal("100%", TextOf("EnergyText"));
        Assert.False(Shown("StoreMenu"));
        menu.BuyEnergyFunction();
        Assert.True(Shown("StoreMenu"));
    }

    [Fact]
    public void EnergyBarShowsFlooredPercent()
    {
        PlayerPrefs.SetInt("Fisttime", 1);
        // A value of 0.756 fills the bar exactly, but the label floors 75.6 to 75% instead of
        // rounding it to 76%.
        Set(("Energy", 0.756f));
        Load(2);
        Assert.Equal(0.756f, Named("EnergyBar").GetComponent<Image>().fillAmount);
        Assert.Equal("75%", TextOf("EnergyText"));
    }

    [Fact]
    public void UpgradeAddsGainsAndRefreshesMission()
    {
        // Finish 150 falls short of the selected mission while the other stats meet it. The
        // saddle's +10 raises finish to 160, which is enough to switch the offer to Accept.
        Stats(167, 170, 149, 150);
        PlayerPrefs.SetInt("Cash", 30000);
        Load(2);
        Assert.Equal("UpgradeButton", Offered());
        var u = Find<UpGradesScript>();
        u.Saddle();
        // Selecting the saddle previews its price of 25000 and a finish gain only. Stats it does
        // not raise show an empty gain text.
        Assert.Equal(("Saddle", "25000", "+10", ""), (TextOf("UpgradeName"), TextOf("UpgradePrice"), TextOf("FinishGain"), TextOf("SpeedGain")));
        Assert.True(On("BuyButton"));
        u.BuyBtn_function();
        // Buying takes 25000 from 30000, leaving 5000, and adds 10 to finish alone. It then shows
        // the cash effect and refreshes both the stat label and the mission offer.
        Assert.Equal((160f, 167f, 5000), (PlayerPrefs.GetFloat("FinishValue"), PlayerPrefs.GetFloat("SpeedValue"), PlayerPrefs.GetInt("Cash")));
        Assert.True(On("CashEffect"));
        Assert.Equal("160", TextOf("Finish"));
        Assert.Equal("AcceptButton", Offered());
    }

    [Fact]
    public void SkinsPreviewBuyAndApply()
    {
        PlayerPrefs.SetInt("Cash", 70000);
        Load(2);
        var s = Find<Horse_TeamSkin_Managment>();
        // Selecting skin 1 changes only the temporary material. Because skin 1 is not owned, Buy
        // shows and Apply stays hidden.
        s.Select_Skin(1);
        Assert.Equal("Black", s.HorseTempMaterial.mainTexture.name);
        Assert.True(On("BuySkinButton") && !On("ApplySkinButton"));
        Assert.Equal("Buy Black Skin", TextOf("BuySkinLabel"));
        // Buying costs 60000 (70000 down to 10000), sets the skin's character in HorseSkins to 1
        // and swaps Buy for Apply.
        s.BuySkin();
        Assert.Equal(("010", "Owned", 10000), (PlayerPrefs.GetString("HorseSkins"), TextOf("BlackSkinWorth"), PlayerPrefs.GetInt("Cash")));
        Assert.True(On("ApplySkinButton") && !On("BuySkinButton"));
        // Apply puts the skin on the original material. The two Change_to methods then switch the
        // renderer between the two material instances, which is checked by reference.
        s.ApplySkin();
        Assert.Equal("Black", s.HorseOrignalMaterial.mainTexture.name);
        var r = Named("Horse").GetComponent<SkinnedMeshRenderer>();
        s.Change_to_TmpMat();
        Assert.Same(s.HorseTempMaterial, r.material);
        s.Change_to_OrignalMat();
        Assert.Same(s.HorseOrignalMaterial, r.material);
    }

    [Theory]
    [InlineData(0, 1, 1, 170, "AcceptButton")]
    [InlineData(0, 1, 1, 169, "UpgradeButton")]
    [InlineData(0, 1, 0, 170, "LockImage")]
    [InlineData(0, 0, 1, 170, "BuyEnergyButton")]
    [InlineData(1, 0, 1, 170, "AcceptButton")]
    [InlineData(1, 0, 1, 169, "UpgradeButton")]
    [InlineData(1, 0, 0, 170, "LockImage")]
    public void MissionPanelOffersExactlyOneAction(int infinite, float energy, int cleared, float speed, string offered)
    {
        // Each row changes one input away from the Accept row. No cleared level gives Lock, speed
        // 169 (one under 170) gives Upgrade, and energy 0 without InfiniteEnergy gives BuyEnergy.
        // The other stats equal the requirements exactly, so a requirement is met at equality.
        Stats(speed, 173, 152, 163);
        PlayerPrefs.SetInt("Fisttime", 1);
        Set(("Energy", energy));
        PlayerPrefs.SetInt("InfiniteEnergy", infinite);
        PlayerPrefs.SetInt("levelscleared", cleared);
        PlayerPrefs.SetInt("MissionSelected", 1);
        Load(2);
        Assert.Equal(offered, Offered());
    }

    [Theory]
    [InlineData("Harness", 246, 250, 241, 250, 35000)]
    [InlineData("Bridle", 246, 249, 244, 248, 45000)]
    [InlineData("Saddle", 250, 250, 250, 241, 25000)]
    [InlineData("Stirrup", 250, 246, 250, 250, 41000)]
    [InlineData("Crop", 249, 250, 247, 250, 15000)]
    [InlineData("Shoes", 250, 250, 241, 250, 7500)]
    [InlineData("Bit", 250, 250, 250, 239, 10000)]
    public void UpgradeAtCapOffersNothingAndExactCashOpensStore(string item, float s, float a, float st, float f, int price)
    {
        // At these stats every item would push a stat past the cap. For example, the Saddle's +10
        // on finish 241 gives 251, over 250, so no gain text shows and Buy is hidden.
        Stats(s, a, st, f);
        Load(2);
        var u = Find<UpGradesScript>();
        // The item method is looked up by name through reflection, so one theory covers all seven
        // items.
        void Pick() => typeof(UpGradesScript).GetMethod(item).Invoke(u, null);
        Pick();
        Assert.All(new[] { "Speed", "Acceleration", "Stamina", "Finish" }, n => Assert.Equal("", TextOf(n + "Gain")));
        Assert.False(On("BuyButton"));
        // One point lower, each item fits; for the Saddle, 240 + 10 = 250. Cash equal to the price
        // is still not enough, so Buy opens the store and leaves both cash and speed unchanged.
        Stats(s - 1, a - 1, st - 1, f - 1);
        PlayerPrefs.SetInt("Cash", price);
        Pick();
        Assert.True(On("BuyButton"));
        u.BuyBtn_function();
        Assert.True(Shown("StoreMenu"));
        Assert.Equal((price, s - 1), (PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetFloat("SpeedValue")));
    }

    [Theory]
    [InlineData(0, "011")]
    [InlineData(-1, "010")]
    public void SkinCostsExactlyItsWorth(int extra, string owned)
    {
        // Skin 2 costs 120000. Exact cash buys it, turning HorseSkins from 010 into 011 and
        // leaving 0 cash. One short leaves cash and ownership unchanged and opens the store.
        PlayerPrefs.SetString("HorseSkins", "010");
        PlayerPrefs.SetInt("Setstring", 1);
        PlayerPrefs.SetInt("Cash", 120000 + extra);
        Load(2);
        var s = Find<Horse_TeamSkin_Managment>();
        s.Select_Skin(2);
        s.BuySkin();
        Assert.Equal(owned, PlayerPrefs.GetString("HorseSkins"));
        Assert.Equal(extra < 0 ? 119999 : 0, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(extra < 0, Shown("StoreMenu"));
    }

    [Fact]
    public void CashLabelFollowsSavedCash()
    {
        PlayerPrefs.SetInt("Cash", 1234);
        Load(2);
        Assert.Equal("1234", TextOf("Cash"));
        // The label picks up a changed pref on the next frame without a reload.
        PlayerPrefs.SetInt("Cash", 99);
        Step();
        Assert.Equal("99", TextOf("Cash"));
    }
}
