/*
 * Exercises the race scenes (build indices 3 and 4) by loading them, firing trigger zones with the
 * Horse object, calling PlayerControler and gamplaymanager methods and running simulated time. It
 * then checks speeds, UI state, time scale and saved progress. Some tests load scene 0 first so
 * the ad manager exists and prints lines that Ads can count. Timed behaviour is checked on both
 * sides of each delay, for example at 0.9 s and 1.9 s for the one-second menu loads.
 */
using System.Collections.Generic;
using System.Linq;
using DigitalRuby.RainMaker;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : World
{
    static PlayerControler P => Find<PlayerControler>();
    static Menu1 M(string name) => Named(name).GetComponent<Menu1>();
    static float Pref(string key) => PlayerPrefs.GetFloat(key);
    /// <summary>
    /// Ads counts the printed lines ending in "shown", one per ad displayed.
    /// </summary>
    static int Ads(string output) => output.Split('\n').Count(l => l.EndsWith("shown"));

    [Fact]
    public void StartZoneShowsStartAndSwapsCameras()
    {
        Load(3);
        // With the Horse, the start zone shows Start and swaps the intro camera for the race
        // camera. StartRace then sets Gallop on both animators.
        EngineHost.Trigger(Named("StartZone"), Named("Horse"));
        Assert.True(Shown("StartButton") && !Shown("IntroCamera") && Shown("RaceCamera"));
        P.StartRace();
        Assert.True(Named("Horse").GetComponent<Animator>().GetBool("Gallop"));
        Assert.True(Named("Rider").GetComponent<Animator>().GetBool("Gallop"));
    }

    [Fact]
    public void RunningClampsSlowsFillsAndSteers()
    {
        PlayerPrefs.SetFloat("SpeedValue", 50); // MaxSpeed 0.7
        PlayerPrefs.SetFloat("AccValue", 170);
        Load(3);
        var horse = Named("Horse").transform;
        // The starting offset makes steering visible: after two frames the horse's forward vector
        // has a positive x.
        horse.localPosition = new Vector3(0, 0, 49.5f);
        P.StartRace();
        Step(2);
        Assert.Equal(0.7f, P.MaxSpeed, 4);
        // Speed is clamped to MaxSpeed, and the bar fills as CurrentSpeed / MaxSpeed, so 0.7 / 0.7
        // = 1.
        Assert.Equal(0.7f, P.CurrentSpeed, 4);
        Assert.Equal(1f, P.speedBar.fillAmount, 4);
        Assert.True((horse.rotation * new Vector3(0, 0, 1)).x > 0);
        EngineHost.Run(1.2f);
        // After 1.2 s the speed has dropped 5% to 0.665. Three seconds later it settles at 0.6,
        // and the bar reads 0.6 / 0.7 ≈ 0.857.
        Assert.Equal(0.7f * 0.95f, P.CurrentSpeed, 4);
        EngineHost.Run(3);
        Assert.Equal(0.6f, P.CurrentSpeed, 4);
        Assert.Equal(0.6f / 0.7f, P.speedBar.fillAmount, 4);
    }

    [Theory]
    [InlineData(30, "EARLY", "Early", 1, 0.92f, 1)] // arrow y = 100 per second of frames
    [InlineData(61, "GOOD", "Good", 0, 1, 1.5f)]
    [InlineData(64, "PERFECT", "Perfect", 0, 1, 1.3f)]
    [InlineData(67, "GOOD", "Good", 0, 1, 1.5f)]
    [InlineData(75, "LATE", "LateAnimation", 1, 0, 1)]
    public void BoostJudgesTheArrowHeight(int frames, string verdict, string anim, float r, float g, float speed)
    {
        // Running at 30 frames a second, 61, 64, 67 and 75 frames put the arrow near 203, 213, 223
        // and 250. Only 213 lands in the perfect band; the values just below and above it are
        // good, and 100 and 250 are early and late.
        PlayerPrefs.SetFloat("SpeedValue", 200);
        Load(4);
        P.Boost();
        Step(frames);
        P.Boost();
        var text = Named("BoostVerdict").GetComponent<Text>();
        Assert.True(Shown("BoostVerdict"));
        Assert.Equal(verdict, text.text);
        Assert.Equal((r, g), (text.color.r, text.color.g));
        Assert.True(Named("BoostBar").GetComponent<Animation>().IsPlaying(anim));
        // Each verdict also sets the animator speed: good gives 1.5 and perfect 1.3, while early
        // and late leave it at 1. The verdict text hides again within 1.1 s.
        Assert.Equal(speed, Named("Horse").GetComponent<Animator>().speed, 4);
        EngineHost.Run(1.1f);
        Assert.False(Shown("BoostVerdict"));
    }

    [Fact]
    public void Scene1HintStopsArrowInPerfectBand()
    {
        Load(3);
        P.Boost();
        // In scene 3 the arrow ends up in the perfect band (above 210, up to 220), the hint shows
        // and time scale drops to 0. ClickBoostAgain hides the hint and restores 1, and the next
        // Boost then scores PERFECT.
        EngineHost.Run(4);
        float y = P.BoostArrows.rectTransform.anchoredPosition.y;
        Assert.InRange(y, 210.01f, 220);
        Assert.True(Shown("Hint"));
        Assert.Equal(0, Time.timeScale);
        P.ClickBoostAgain();
        Assert.False(Shown("Hint"));
        Assert.Equal(1, Time.timeScale);
        P.Boost();
        Assert.Equal("PERFECT", TextOf("BoostVerdict"));
    }

    [Fact]
    public void FinishClearsTheLevel()
    {
        PlayerPrefs.SetFloat("Energy", 1);
        // Loading scene 0 first brings in the ad manager, so finishing prints exactly one ad.
        Load(0);
        Load(3);
        var ads = Output(() => { EngineHost.Trigger(Named("FinishLine"), Named("Horse")); Step(); });
        Assert.Equal(1, Ads(ads));
        Assert.True(Shown("YouWon") && !Shown("Commentary") && Shown("LevelClearMenu") && !Shown("GameplayMenu"));
        // Finishing costs 0.02 energy once; the value is still 0.98 after the clear panel appears.
        Assert.Equal(0.98f, Pref("Energy"), 4);
        // The clear panel appears between 1.8 s and 2.1 s after the finish.
        EngineHost.Run(1.8f);
        Assert.False(Shown("LevelClearPanel"));
        EngineHost.Run(0.3f);
        Assert.True(Shown("LevelClearPanel"));
        Assert.Equal(0.98f, Pref("Energy"), 4);
        // A first win sets levelscleared and TotalWins to 1, raises the Achievement flag and
        // stores achievement number 0.
        Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { "levelscleared", "TotalWins", "Achievement", "AchievementNo" }.Select(k => PlayerPrefs.GetInt(k)));
        // Back in the menu, with defaults skipped and all stats at 200, mission 2 is now unlocked
        // and offers Accept.
        PlayerPrefs.SetInt("once", 1);
        PlayerPrefs.SetInt("Fisttime", 1);
        foreach (var s in new[] { "SpeedValue", "AccValue", "StaminaValue", "FinishValue" }) PlayerPrefs.SetFloat(s, 200);
        Load(2);
        var menu = Find<MenuManger>();
        menu.othermenuopen(menu.LevelSelectionMenu);
        menu.Level_selected(1);
        Assert.True(Shown("AcceptButton") && !Shown("LockImage"));
    }

    [Fact]
    public void InfiniteEnergyAndHigherClearsAreKept()
    {
        PlayerPrefs.SetFloat("Energy", 0.5f);
        PlayerPrefs.SetInt("InfiniteEnergy", 1);
        PlayerPrefs.SetInt("levelscleared", 3);
        PlayerPrefs.SetInt("TotalWins", 4);
        Load(4);
        // With InfiniteEnergy set, the finish costs no energy. A clear count already at 3 is not
        // lowered, while TotalWins still rises to 5 and AchievementNo becomes 1.
        EngineHost.Trigger(Named("FinishLine"), Named("Horse"));
        Step(3);
        Assert.Equal(0.5f, Pref("Energy"));
        Assert.Equal(new[] { 3, 5, 1 }, new[] { "levelscleared", "TotalWins", "AchievementNo" }.Select(k => PlayerPrefs.GetInt(k)));
    }

    [Fact]
    public void PauseAndResume()
    {
        Load(0);
        Load(3);
        // Escape pauses the game: time scale near zero, pause menu up, one ad shown and the Pause
        // pref set to 1. Resume reverses the menus and time scale, and gamepause pauses again
        // without any key.
        EngineHost.PressKey(KeyCode.Escape);
        var ads = Output(() => Step(10));
        Assert.True(Time.timeScale < 0.001f);
        Assert.True(Shown("PauseMenu") && !Shown("GameplayMenu"));
        Assert.Equal(1, Ads(ads));
        Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
        Find<gamplaymanager>().Resume(M("PauseMenu"));
        Step();
        Assert.True(!Shown("PauseMenu") && Shown("GameplayMenu"));
        Assert.Equal(1, Time.timeScale);
        Find<GameManager>().gamepause();
        Step();
        Assert.True(Shown("PauseMenu") && Time.timeScale < 0.001f);
    }

    [Theory]
    [InlineData("Replay", 3)]
    [InlineData("Next", 4)]
    [InlineData("Mainmenu", 2)]
    public void RaceMenusLoadAfterASecond(string button, int level)
    {
        Load(3);
        var horse = Named("Horse");
        // The button method is invoked by name with the level-clear menu. The loading menu shows
        // at once, and the scene is replaced between 0.9 s and 1.9 s, at which point the old Horse
        // reference tests false.
        typeof(gamplaymanager).GetMethod(button).Invoke(Find<gamplaymanager>(), new object[] { M("LevelClearMenu") });
        Assert.True(Shown("LoadingMenu"));
        EngineHost.Run(0.9f);
        Assert.True(horse && Application.loadedLevel == 3);
        EngineHost.Run(1);
        Assert.False(horse);
        Assert.Equal(level, Application.loadedLevel);
    }

    [Fact]
    public void LoadingTextShowsProgress()
    {
        Load(3);
        var horse = Named("Horse");
        var text = Find<LoadingPercentage2>()._MyText;
        Find<gamplaymanager>().Replay(null);
        var seen = new List<string>();
        // The label is recorded each frame until the old horse is destroyed, for at most 90 frames
        // (3 s). At least one reading must be a percentage above zero, and the reload must bring
        // back scene 3.
        for (int i = 0; i < 90 && horse; i++) { seen.Add(text.text); Step(); }
        Assert.Contains(seen, s => s.EndsWith("%") && int.Parse(s.TrimEnd('%')) > 0);
        Assert.False(horse);
        Assert.True(Named("Horse") && Application.loadedLevel == 3);
    }

    [Fact]
    public void SlowMotionZone()
    {
        Load(3);
        var cam = Named("FocusCamera").transform;
        float x = cam.localPosition.x;
        // The zone plays the photo finish sound, moves the focus camera 2 units along negative x
        // and drops crowd volume to 0.2. Time scale is 0.1 at 2.7 s and back to 1 by 3.3 s.
        var sound = Output(() => EngineHost.Trigger(Named("SlowMotionZone"), Named("Horse")));
        Assert.Contains("Sound photo_finish", sound);
        Assert.Equal(x - 2, cam.localPosition.x);
        Assert.Equal(0.2f, Named("Crowd").GetComponent<AudioSource>().volume);
        EngineHost.Run(2.7f);
        Assert.Equal(0.1f, Time.timeScale);
        EngineHost.Run(0.6f);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SpaceTogglesRainAndWind()
    {
        Load(3);
        var rain = Find<BaseRainScript>();
        Assert.False(rain.EnableWind);
        // Space starts the rain: sound plays, wind turns on, intensity is 1 and the volume rises
        // over the following frames. A second Space turns wind and intensity off, and the volume
        // falls.
        EngineHost.PressKey(KeyCode.Space);
        var sound = Output(() => Step(2));
        var src = Named("Rain").GetComponent<AudioSource>();
        Assert.Contains("Sound rain", sound);
        Assert.True(src.isPlaying && rain.EnableWind && rain.RainIntensity == 1);
        float v = src.volume;
        Step(10);
        Assert.True(src.volume > v);
        EngineHost.PressKey(KeyCode.Space);
        Step(2);
        Assert.True(!rain.EnableWind && rain.RainIntensity == 0);
        v = src.volume;
        Step(10);
        Assert.True(src.volume < v);
    }

    [Fact]
    public void ZonesIgnoreObjectsNotTaggedPlayer()
    {
        Load(3);
        var rider = Named("Rider");
        // The Rider is not tagged Player, so none of the three zones reacts. There is no start
        // button and no win, and the camera and time scale are untouched.
        foreach (var zone in new[] { "StartZone", "FinishLine", "SlowMotionZone" })
            EngineHost.Trigger(Named(zone), rider);
        Step();
        Assert.True(!Shown("StartButton") && Shown("IntroCamera") && !Shown("YouWon"));
        Assert.Equal(0, Named("FocusCamera").transform.localPosition.x);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ReplayFromPauseStillLoads()
    {
        Load(3);
        var horse = Named("Horse");
        EngineHost.PressKey(KeyCode.Escape);
        Step();
        // Replay from the pause menu still replaces the scene within 1.5 s, even though the game
        // was paused.
        Find<gamplaymanager>().Replay(M("PauseMenu"));
        EngineHost.Run(1.5f);
        Assert.False(horse);
    }
}
