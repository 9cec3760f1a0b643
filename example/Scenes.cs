// The game's scenes by build index, built from its own classes with the references and values a
// scene file would give them. Art and sounds are named placeholders.
using System.Linq;
using DigitalRuby.RainMaker;
using RALNEVAN.LowPolyCharacterPack;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register maps each build index to a builder method that creates that scene's objects and wires
/// their fields; Program loads index 0 first.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The mission count sets how many race scenes exist and the length of the per-mission arrays
    /// in the menu and Play Games setup.
    /// </summary>
    public const int Missions = 3;

    public static void Register()
    {
        EngineHost.AddScene(0, "Splash", Splash);
        EngineHost.AddScene(1, "Title", Title);
        EngineHost.AddScene(2, "Menu", Menu);
        // Mission m gets build index m + 2 and the name "Scene" + m, so mission 3 is index 5,
        // "Scene3"; every mission uses the same Race layout.
        for (int mission = 1; mission <= Missions; mission++)
            EngineHost.AddScene(mission + 2, "Scene" + mission, Race);
    }

    /// <summary>
    /// A null parent makes a root object; passing active false creates the object already inactive.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Each added component gets its own new object, so Add never puts two components on one
    /// object.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    static Text Label(string name, GameObject parent = null, string text = "", bool active = true)
    {
        var label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Makes a parent with one child per point, numbered from 1: Path("Track", a, b, c) gives
    /// Track1, Track2 and Track3 at local positions a, b and c.
    /// </summary>
    static GameObject Path(string name, params Vector3[] points)
    {
        var path = Obj(name);
        for (int i = 0; i < points.Length; i++)
            Obj(name + (i + 1), path).transform.localPosition = points[i];
        return path;
    }

    /// <summary>
    /// The clip carries only a name, which is what the AudioSource here prints when it plays.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Tap()
    {
        // Splash and Title share this prompt, and its loading screen starts inactive.
        var tap = Label("TapToContinue", null, "Tap to continue").gameObject.AddComponent<TaptoContinue>();
        tap.LoadingScreen = Label("LoadingScreen", null, "Loading...", false).gameObject;
    }

    static void Splash()
    {
        var ads = Add<AdsManager>("AdsManager");
        ads.admobInterstitialID = "interstitial-unit";
        ads.admobBannerID = "banner-unit";
        ads.unityAdID = "unity-game";
        ads.vungleAppID = "vungle-app";
        Tap();
    }

    static void Title()
    {
        // The field and the label below are both given the PlayerName key.
        var field = Obj("NameField");
        field.AddComponent<InputField>();
        var input = field.AddComponent<UpdateInputField>();
        input.PlayerPrefName = "PlayerName";
        input.DummyName = "Rider";
        Label("NameLabel").gameObject.AddComponent<UpdateMyText>().MyPrefName = "PlayerName";
        Tap();
    }

    static void Menu()
    {
        // Notifications first: on a first launch it fills Energy before the panels read it.
        var notifications = Obj("Notifications");
        var horse = Obj("Horse");
        // This renderer is also handed to the skin shop, whose original material is this
        // HorseMaterial.
        var skin = horse.AddComponent<SkinnedMeshRenderer>();
        skin.material = new Material { name = "HorseMaterial" };
        horse.AddComponent<Rotator>().rotationVector = new Vector3(0, 30, 0);
        var camera = Obj("MenuCamera");
        camera.AddComponent<Camera>();
        var flyby = camera.AddComponent<CameraAngel>();
        // Each camera gets the parent of a waypoint path and the horse as its target; the flyby
        // has three points, and the orbit has four, 5 units from the origin.
        flyby.Waypoints = Path("FlybyPath", new Vector3(0, 2, -10), new Vector3(6, 2, -4), new Vector3(0, 3, 6));
        flyby.Target = horse.transform;
        var orbit = Add<RotateCamera>("OrbitCamera");
        orbit.Waypoints = Path("OrbitPath", new Vector3(5, 2, 0), new Vector3(0, 2, 5), new Vector3(-5, 2, 0), new Vector3(0, 2, -5));
        orbit.LookTarget = horse.transform;

        // The store starts inactive, and MenuManger, the upgrades panel and the skins panel are
        // all given this same object.
        var store = Obj("StoreMenu", null, false);
        store.AddComponent<Store>().RewardVideoButton = Label("RewardVideoButton", store, "Free cash video").gameObject;

        var main = Obj("MainMenu");
        var levels = Obj("LevelSelectionMenu");
        var menu = Add<MenuManger>("MenuManager");
        menu.MainMenu = main;
        menu.LevelSelectionMenu = levels;
        menu.StoreMenu = store;
        // These four labels and their Detail twins are all children of the level selection menu.
        menu.SpeedTxt = Label("SpeedRequired", levels);
        menu.AccTxt = Label("AccelerationRequired", levels);
        menu.StaminaTxt = Label("StaminaRequired", levels);
        menu.FinishTxt = Label("FinishRequired", levels);
        menu.SpeedTxt1 = Label("SpeedRequiredDetail", levels);
        menu.AccTxt1 = Label("AccelerationRequiredDetail", levels);
        menu.StaminaTxt1 = Label("StaminaRequiredDetail", levels);
        menu.FinishTxt1 = Label("FinishRequiredDetail", levels);
        menu.AcceptBtn = Label("AcceptButton", levels, "Accept").gameObject;
        menu.UpgradeBtn = Label("UpgradeButton", levels, "Upgrade").gameObject;
        menu.LockImage = Label("LockImage", levels, "Locked").gameObject;
        menu.BuyEnergyBtn = Label("BuyEnergyButton", levels, "Unlimited energy: 200000").gameObject;
        menu.SoundOn = new Sprite { name = "SoundOn" };
        menu.SoundOff = new Sprite { name = "SoundOff" };
        menu.SoundBtn = Add<Image>("SoundButton", main);
        menu.loading = Label("Loading", null, "Loading...", false).gameObject;
        // There is one graphic per mission, Mission1Graphic to Mission3Graphic, under the level
        // selection menu.
        menu.GraphicArray = Enumerable.Range(1, Missions).Select(m => Obj("Mission" + m + "Graphic", levels)).ToArray();
        // The array has one slot per mission, and this scene sets only the first.
        menu.SetLevelRequirement = new MenuManger.LevelRequirment[Missions];
        menu.SetLevelRequirement[0] = new MenuManger.LevelRequirment { speed = 167, Acceleration = 170, Stamina = 149, Finish = 160 };

        var shop = Obj("UpgradesPanel");
        var upgrades = shop.AddComponent<UpGradesScript>();
        upgrades.UpgradeNameText = Label("UpgradeName", shop);
        upgrades.BuyBtn = Label("BuyButton", shop, "Buy").gameObject;
        upgrades.CashTextBuy = Label("UpgradePrice", shop);
        // Each stat gets a value bar and a gain bar, with matching value and gain labels below.
        upgrades.SpeedBarImg = Add<Image>("SpeedBar", shop);
        upgrades.SpeedBarIncImg = Add<Image>("SpeedGainBar", shop);
        upgrades.AccBarImg = Add<Image>("AccelerationBar", shop);
        upgrades.AccBarIncImg = Add<Image>("AccelerationGainBar", shop);
        upgrades.StaminaImg = Add<Image>("StaminaBar", shop);
        upgrades.StaminaIncImg = Add<Image>("StaminaGainBar", shop);
        upgrades.FinishImg = Add<Image>("FinishBar", shop);
        upgrades.FinishIncImg = Add<Image>("FinishGainBar", shop);
        upgrades.speedValueText = Label("Speed", shop);
        upgrades.SpeedIncText = Label("SpeedGain", shop);
        upgrades.AccValueText = Label("Acceleration", shop);
        upgrades.AccIncText = Label("AccelerationGain", shop);
        upgrades.StaminaText = Label("Stamina", shop);
        upgrades.StaminaIncText = Label("StaminaGain", shop);
        upgrades.FinishValText = Label("Finish", shop);
        upgrades.FinishIncText = Label("FinishGain", shop);
        upgrades.CashEffect = Obj("CashEffect", shop);
        upgrades.CashEffect.AddComponent<Animator>();
        upgrades.Store = store;

        var skins = Obj("SkinsPanel");
        var skinShop = skins.AddComponent<Horse_TeamSkin_Managment>();
        skinShop.HorseMeshRenderer = skin;
        skinShop.HorseOrignalMaterial = skin.material;
        skinShop.HorseTempMaterial = new Material { name = "HorsePreviewMaterial" };
        // Each (name, price) pair becomes a skin with a texture and two labels named after it,
        // such as BlackSkinName and BlackSkinWorth; Bay costs 0.
        skinShop.HorseSkins = new[] { ("Bay", 0), ("Black", 60000), ("Grey", 120000) }.Select(s => new Horse_TeamSkin_Managment.HorseSkinInfo
        {
            MainTexture = new Texture { name = s.Item1 },
            SkinName = s.Item1,
            SkinWorth = s.Item2,
            SkinText = Label(s.Item1 + "SkinName", skins),
            WorthText = Label(s.Item1 + "SkinWorth", skins)
        }).ToArray();
        // The buy button's two labels are its children, and the apply button and its label start
        // hidden because that button is inactive.
        skinShop.PreviewSkinButton = Obj("BuySkinButton", skins);
        skinShop.ButtonText = Label("BuySkinLabel", skinShop.PreviewSkinButton);
        skinShop.ButtonWortText = Label("BuySkinPrice", skinShop.PreviewSkinButton);
        skinShop.ApplySkinButton = Obj("ApplySkinButton", skins, false);
        skinShop.ButtonTextApply = Label("ApplySkinLabel", skinShop.ApplySkinButton);
        skinShop.Store = store;

        Add<PurchaseManager>("PurchaseManager");
        var energyBar = Add<Image>("EnergyBar");
        // The energy manager lives on the EnergyBar image's object, with its text as a child.
        var energy = energyBar.gameObject.AddComponent<EnergyManagment>();
        energy.EnergyText = Label("EnergyText", energyBar.gameObject);
        notifications.AddComponent<AudioSource>();
        var alerts = notifications.AddComponent<NotificationsScript>();
        alerts.EnergyManagmentObj = energy;
        // The refill timer and both popups start inactive.
        alerts.energyRefillTimer = Label("EnergyRefillTimer", energyBar.gameObject, "", false).gameObject;
        alerts.energyNotification = Label("EnergyPopup", null, "Your energy is full again!", false).gameObject;
        alerts.coinNotification = Label("CoinPopup", null, "Daily bonus: 10000 cash!", false).gameObject;
        alerts.clickSFX = Clip("click");
        alerts.energyRefillTimeMinutes = 30;
        alerts.goldCoinTimeHours = 24;
        alerts.bigPicEnergy = new Texture2D { name = "EnergyPicture" };
        alerts.bigPicCoin = new Texture2D { name = "CoinPicture" };
        alerts.energyNotMsg = "Your energy is full: time to race!";
        alerts.coinNotMsg = "Your daily cash bonus is waiting!";
        alerts.smallIconName = "small_icon";
        alerts.largeIconName = "large_icon";

        Label("Cash").gameObject.AddComponent<SetCashText>();
        var playGames = Add<GPSScript>("PlayGames");
        // The achievement ids run from mission_1_won to mission_3_won, at array indices 0 to 2.
        playGames.achievementID = Enumerable.Range(1, Missions).Select(m => "mission_" + m + "_won").ToArray();
        playGames.leaderboardID = "total_wins";
        playGames.userNameText = Label("PlayGamesAccount", main);
        Label("PlayerName", main).gameObject.AddComponent<UpdateMyText>().MyPrefName = "PlayerName";
        // Four sprites, Spinner1 to Spinner4, go to ChangeSprites on the spinner image.
        Add<Image>("LoadingSpinner").gameObject.AddComponent<ChangeSprites>().mySprites =
            Enumerable.Range(1, 4).Select(i => new Sprite { name = "Spinner" + i }).ToArray();
        var sounds = Obj("ButtonSounds");
        // AudioPlay and SoundEffects sit on one object with one AudioSource, and each is given two
        // clips.
        sounds.AddComponent<AudioSource>();
        sounds.AddComponent<AudioPlay>().Clips = new[] { Clip("click"), Clip("buy") };
        sounds.AddComponent<SoundEffects>().clips = new[] { Clip("whoosh"), Clip("coins") };
    }

    static void Race()
    {
        var horse = Obj("Horse");
        // The Player tag is how the finish line and the host's trigger command find the horse.
        horse.tag = "Player";
        horse.AddComponent<Animator>();
        horse.AddComponent<Collider>();
        // The rider is a child of the horse, and the stirrup and rein IK targets are children of
        // the horse as well.
        var rider = Obj("Rider", horse);
        var riderAnimator = rider.AddComponent<Animator>();
        var ik = rider.AddComponent<IKHandler>();
        ik.leftIKTarget = Obj("LeftStirrup", horse).transform;
        ik.rightIKTarget = Obj("RightStirrup", horse).transform;
        ik.leftHandTarget = Obj("LeftRein", horse).transform;
        ik.rightHandTarget = Obj("RightRein", horse).transform;
        ik.ikWeight = 1;
        rider.AddComponent<RagdollConfigurator>();
        // Builds the nested chain Rider > Hips > Spine > Head, each bone with a Rigidbody and a
        // CharacterJoint, under the rider that carries the RagdollConfigurator.
        var bone = rider;
        foreach (var name in new[] { "Hips", "Spine", "Head" })
        {
            bone = Obj(name, bone);
            bone.AddComponent<Rigidbody>();
            bone.AddComponent<CharacterJoint>();
        }

        var hud = Obj("GameplayMenu");
        // This Menu1 is given to GameManager as gameplaymenu and to the gameplay manager as both
        // its current menu and its gameplay menu.
        var gameplayMenu = hud.AddComponent<Menu1>();
        var player = horse.AddComponent<PlayerControler>();
        // The player's waypoints are the three children Track1 to Track3.
        player.Waypoints = Path("Track", new Vector3(0, 0, 50), new Vector3(30, 0, 120), new Vector3(0, 0, 200));
        player.rideranim = riderAnimator;
        player.MinSpeed = 0.6f;
        player.startSpeed = 1;
        player.speedBar = Add<Image>("SpeedBar", hud);
        player.BoostArrows = Add<Image>("BoostArrows", hud);
        player.BoostBar = Obj("BoostBar", hud);
        player.BoostBar.AddComponent<Animation>();
        // The boost verdict starts inactive and carries DeactivateMe; the hint starts inactive
        // too.
        player.Textshow = Label("BoostVerdict", hud, "", false).gameObject;
        player.Textshow.AddComponent<DeactivateMe>();
        player.Hint = Label("Hint", hud, "Tap boost now!", false).gameObject;
        // The start button starts inactive and is handed to the start zone below.
        var startButton = Label("StartButton", hud, "Start", false).gameObject;
        Label("Cash", hud).gameObject.AddComponent<SetCashText>();

        var game = Obj("GameManager");
        game.AddComponent<AudioSource>();
        var manager = game.AddComponent<GameManager>();
        manager.YouWon = Label("YouWon", null, "You won!").gameObject;
        // The level clear, pause and loading menus are Menu1 objects of their own, apart from the
        // HUD.
        manager.Levelclear_menu = Add<Menu1>("LevelClearMenu");
        manager.levelClearPanel = Label("LevelClearPanel", manager.Levelclear_menu.gameObject, "Level cleared!").gameObject;
        manager.Pause_Menu = Add<Menu1>("PauseMenu");
        manager.gameplaymenu = gameplayMenu;
        manager.Commentry = Label("Commentary", null, "And they're off!").gameObject;
        var menus = Add<gamplaymanager>("GameplayManager");
        manager.Manager = menus;
        menus.CurrentMenu = gameplayMenu;
        menus.gamplaymenu = gameplayMenu;
        menus.loadingmenu = Add<Menu1>("LoadingMenu");
        // The loading bar and its text sit under the loading menu.
        var progress = Add<Image>("LoadingBar", menus.loadingmenu.gameObject).gameObject.AddComponent<LoadingPercentage2>();
        progress._MyText = Label("LoadingText", menus.loadingmenu.gameObject);

        var introCamera = Obj("IntroCamera");
        introCamera.AddComponent<Camera>();
        // The race camera starts inactive, and the start zone is given both cameras and the start
        // button.
        var raceCamera = Obj("RaceCamera", null, false);
        raceCamera.AddComponent<Camera>();
        raceCamera.AddComponent<MouseLook>();
        // The host's trigger command fires these zones by type, as in "trigger OnTriggerPlayer" or
        // "trigger PositionManager", with the horse as the entering object.
        var startZone = Add<OnTriggerPlayer>("StartZone");
        startZone.Playercam = introCamera;
        startZone.otherCam = raceCamera;
        startZone.StartBtn = startButton;

        var slowZone = Obj("SlowMotionZone");
        slowZone.AddComponent<AudioSource>();
        var slow = slowZone.AddComponent<EnableSlowMotion>();
        // The focus camera point is a child of the race camera.
        slow.FocusCam = Obj("FocusCamera", raceCamera).transform;
        slow.Clip1 = Clip("photo_finish");
        slow.crowd = Add<AudioSource>("Crowd");
        Add<PositionManager>("FinishLine");

        var rain = Obj("Rain");
        // RainIntensity is left at 0 and EnableWind at true, so until something changes them only
        // the wind loop plays.
        var weather = rain.AddComponent<BaseRainScript>();
        weather.RainSoundLoop = Clip("rain");
        weather.WindSoundLoop = Clip("wind");
        // The demo script is given this same rain script.
        rain.AddComponent<DemoScriptStartRainOnSpaceBar>().RainScript = weather;
    }
}
