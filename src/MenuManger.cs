/*
 * Runs the main menu and level selection. Awake shows a banner and seeds the four horse stat
 * values in PlayerPrefs once; Start picks the opening menu from "Continue", derives each level's
 * four requirements from level 0 in steps of 3, then calls Level_selected for the saved mission
 * and applies the saved sound state. Level_selected, also run whenever UpGradesScript raises
 * UpgradedEvent, displays the chosen level's requirements and enables one of the accept, upgrade,
 * lock or buy-energy buttons from energy, cleared levels and stats. BuyEnergyFunction trades cash
 * for infinite energy and raises UpdateEnergy.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MenuManger : MonoBehaviour {

    /// <summary>
    /// Minimum stat values for one level, compared against the saved SpeedValue, AccValue,
    /// StaminaValue and FinishValue.
    /// </summary>
    [Serializable]
    public struct LevelRequirment
    {
        public float speed;
        public float Acceleration;
        public float Stamina;
        public float Finish;

    }
    public GameObject BuyEnergyBtn;
    bool SoundMuted;
    public GameObject MainMenu;
    public GameObject LevelSelectionMenu;
    public Text SpeedTxt;
    public Text AccTxt;
    public Text StaminaTxt;
    public Text FinishTxt;
    public Text SpeedTxt1;
    public Text AccTxt1;
    public Text StaminaTxt1;
    public Text FinishTxt1;

    public GameObject UpgradeBtn;
    public GameObject StoreMenu;
    public Sprite SoundOn;
    public Sprite SoundOff;
    public Image SoundBtn;
    public GameObject loading;
    public GameObject LockImage;

    public GameObject AcceptBtn;
    public GameObject LockGun;
    public GameObject AcceptGun;


    public GameObject[] GraphicArray;
    public LevelRequirment[] SetLevelRequirement;

    
    public Text WorthText;
    int count;

   

    public delegate void UpdateEnergyBar();
    /// <summary>
    /// Raised only after energy is bought; with no subscribers it is null and the call is skipped.
    /// </summary>
    public static event UpdateEnergyBar UpdateEnergy;


    void OnEnable()
    {
        // Subscribing while enabled and removing on disable lets upgrades refresh the requirement
        // display without the static event calling a disabled menu.
        UpGradesScript.UpgradedEvent += Level_selected;
    }

    void OnDisable()
    {
        UpGradesScript.UpgradedEvent -= Level_selected;
    }
    void Awake()
    {

        AdsManager.ShowAdmobBanner();
 
        // The starting stats equal the lower clamp bounds Start uses for requirements (167, 170,
        // 149, 160), so a level whose requirements sit at those floors is playable at once.
        if (PlayerPrefs.GetInt("once")== 0)
        {
            Debug.Log("Hello");
            PlayerPrefs.SetFloat("SpeedValue", 167);
            PlayerPrefs.SetFloat("AccValue", 170);
            PlayerPrefs.SetFloat("StaminaValue", 149);
            PlayerPrefs.SetFloat("FinishValue", 160);
            PlayerPrefs.SetInt("once", 1);
        }
        
    }

    // Use this for initialization
    void Start () {
        
        if (PlayerPrefs.GetInt("Continue") == 0)
        {
            MainMenu.SetActive(true);
            LevelSelectionMenu.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Continue") == 1)
        {
            MainMenu.SetActive(false);
            LevelSelectionMenu.SetActive(true);

        }

        count = 0;

        // Level i gets level 0's value plus 3i, clamped between the floor and 248: with level 0
        // speed 167, level 1 needs 170, level 2 needs 173 and level 27 reaches 248. Index 0 is
        // handled first, so its clamped values feed the later ones, and entries already at 247 or
        // more keep their set values.
        for (int i = 0; i < SetLevelRequirement.Length; i++)
        {
          
            if (SetLevelRequirement[i].speed < 247)
            {
                SetLevelRequirement[i].speed = SetLevelRequirement[0].speed + count;
                SetLevelRequirement[i].speed = Mathf.Clamp(SetLevelRequirement[i].speed, 167, 248);

            }

            if (SetLevelRequirement[i].Acceleration < 247)
            {
                SetLevelRequirement[i].Acceleration = SetLevelRequirement[0].Acceleration + count;
                SetLevelRequirement[i].Acceleration = Mathf.Clamp(SetLevelRequirement[i].Acceleration, 170, 248);

            }
            if (SetLevelRequirement[i].Stamina < 247)
            {
                SetLevelRequirement[i].Stamina = SetLevelRequirement[0].Stamina + count;
                SetLevelRequirement[i].Stamina = Mathf.Clamp(SetLevelRequirement[i].Stamina, 149, 248);

            }
            if(SetLevelRequirement[i].Finish < 247)
            {
                SetLevelRequirement[i].Finish = SetLevelRequirement[0].Finish + count;
                SetLevelRequirement[i].Finish = Mathf.Clamp(SetLevelRequirement[i].Finish, 160, 248);

            }
            count = count + 3;

        }
        

        // Must follow the derivation because it displays the computed requirements; it also
        // rewrites MissionSelected with the same value.
        Level_selected(PlayerPrefs.GetInt("MissionSelected"));
        Time.timeScale = 1f;

        for (int i = 0; i < GraphicArray.Length; i++)
        {
            if(i == PlayerPrefs.GetInt("MissionSelected")){
                GraphicArray[i].SetActive(true);
            }
            else
            {
                GraphicArray[i].SetActive(false);
            }

        }
        // "foo" holds 1 when sound is muted; ToggleSound then sets the sprite and
        // AudioListener.volume to match.
        SoundMuted = PlayerPrefs.GetInt("foo") == 1;
        ToggleSound();

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void othermenuopen(GameObject menu)
    {
        menu.SetActive(true);
    }

    public void OtherMenu(GameObject othermenu)
    {
        if (othermenu != null)
        {
            othermenu.SetActive(false);
        }
    }

    public void Load_Level1()
    {
        loading.SetActive(true);
        // Invoke finds level1load by name and waits three seconds of scaled time, which runs
        // because Start set timeScale to 1.
        Invoke("level1load", 3);
    }

    void level1load()
    {
        // Mission 0 loads build index 3, mission 1 index 4, and so on.
        Application.LoadLevel(PlayerPrefs.GetInt("MissionSelected") + 3);
       
    }

    public void Sound()
    {
        // Flips "foo" between 0 and 1, so each call alternates mute and unmute.
        PlayerPrefs.SetInt("foo", (PlayerPrefs.GetInt("foo") == 1 ? 0 : 1));
        SoundMuted = PlayerPrefs.GetInt("foo") == 1;
        ToggleSound();
    }

    public void ToggleSound()
    {
        if (SoundMuted)
        {
            SoundBtn.sprite = SoundOff;
            AudioListener.volume = 0;

        }
        else if (!SoundMuted)
        {
            SoundBtn.sprite = SoundOn;
            AudioListener.volume = 1;

        }

    }


    public void Level_selected(int selected)
    { 
         // selected must be a valid index into SetLevelRequirement, or the reads below throw.
         PlayerPrefs.SetInt("MissionSelected", selected);

        SpeedTxt.text = SetLevelRequirement[selected].speed.ToString();
        AccTxt.text = SetLevelRequirement[selected].Acceleration.ToString();
        StaminaTxt.text = SetLevelRequirement[selected].Stamina.ToString();
        FinishTxt.text = SetLevelRequirement[selected].Finish.ToString();


        SpeedTxt1.text = SetLevelRequirement[selected].speed.ToString();
        AccTxt1.text = SetLevelRequirement[selected].Acceleration.ToString();
        StaminaTxt1.text = SetLevelRequirement[selected].Stamina.ToString();
        FinishTxt1.text = SetLevelRequirement[selected].Finish.ToString();

        for (int i = 0; i < GraphicArray.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("MissionSelected"))
            {
                GraphicArray[i].SetActive(true);
            }
            else
            {
                GraphicArray[i].SetActive(false);
            }

        }

        // With finite energy, zero or less shows only the buy-energy button whatever the progress.
        // Otherwise a mission is open when levelscleared is at least MissionSelected, e.g.
        // levelscleared 2 opens missions 0 to 2; an open one shows Accept when all four stats meet
        // its requirements, else Upgrade, and a closed one shows only LockImage.
        if (PlayerPrefs.GetInt("InfiniteEnergy") == 0)
        {
            if (PlayerPrefs.GetFloat("Energy") <= 0)
            {
                 UpgradeBtn.SetActive(false);
                 AcceptBtn.SetActive(false);
                 LockImage.SetActive(false);
                 BuyEnergyBtn.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("levelscleared") >= PlayerPrefs.GetInt("MissionSelected"))
            {
                if (PlayerPrefs.GetFloat("SpeedValue") >= SetLevelRequirement[selected].speed && PlayerPrefs.GetFloat("AccValue") >= SetLevelRequirement[selected].Acceleration && PlayerPrefs.GetFloat("StaminaValue") >= SetLevelRequirement[selected].Stamina && PlayerPrefs.GetFloat("FinishValue") >= SetLevelRequirement[selected].Finish)
                {
                    AcceptBtn.SetActive(true);
                    LockImage.SetActive(false);
                    UpgradeBtn.SetActive(false);
                    BuyEnergyBtn.SetActive(false);
                }
                else
                {
                    AcceptBtn.SetActive(false);
                    LockImage.SetActive(false);
                    UpgradeBtn.SetActive(true);
                    BuyEnergyBtn.SetActive(false);

                }
            }
            else
            {
                UpgradeBtn.SetActive(false);
                AcceptBtn.SetActive(false);
                LockImage.SetActive(true);
                BuyEnergyBtn.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetInt("levelscleared") >= PlayerPrefs.GetInt("MissionSelected"))
        {
            if (PlayerPrefs.GetFloat("SpeedValue") >= SetLevelRequirement[selected].speed && PlayerPrefs.GetFloat("AccValue") >= SetLevelRequirement[selected].Acceleration && PlayerPrefs.GetFloat("StaminaValue") >= SetLevelRequirement[selected].Stamina && PlayerPrefs.GetFloat("FinishValue") >= SetLevelRequirement[selected].Finish)
            {
                AcceptBtn.SetActive(true);
                LockImage.SetActive(false);
                UpgradeBtn.SetActive(false);
                BuyEnergyBtn.SetActive(false);
            }
            else
            {
                AcceptBtn.SetActive(false);
                LockImage.SetActive(false);
                UpgradeBtn.SetActive(true);
                BuyEnergyBtn.SetActive(false);

            }
        }
        else
        {
            UpgradeBtn.SetActive(false);
            AcceptBtn.SetActive(false);
            LockImage.SetActive(true);
            BuyEnergyBtn.SetActive(false);
        }

    }

    public void High_Quality()
    {
        // Indices 0, 1 and 2 select entries in the project's quality settings list; true also
        // applies the costly changes such as anti-aliasing.
        QualitySettings.SetQualityLevel(2, true);
    }

    public void Med_Quality()
    {
        QualitySettings.SetQualityLevel(1, true);
    }
    public void Low_Quality()
    {
        QualitySettings.SetQualityLevel(0, true);
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void MoreApps()
    {
        // Opens the store's developer page in the system browser.
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    public void OpenGame(string GameLink)
    {
        Application.OpenURL(GameLink);
    }

    public void BuyEnergyFunction()
    {
        // Cash 250000 leaves 50000, sets Energy to 1 and InfiniteEnergy to 1, then reruns
        // Level_selected so the buy-energy button is hidden.
        if(PlayerPrefs.GetInt("Cash")>= 200000)
        {
            PlayerPrefs.SetFloat("Energy", 1);
            PlayerPrefs.SetInt("InfiniteEnergy", 1);
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 200000);

            Level_selected(PlayerPrefs.GetInt("MissionSelected"));

            if (UpdateEnergy != null)
            {
                UpdateEnergy();
        
            }

        }
        else
        {
            // Short of 200000 cash, only the store menu opens and nothing is deducted.
            StoreMenu.SetActive(true);
        }
        
    }
}
