/*
 * Drives a level's end states by checking the static LevelCleared and GamePaused flags each frame
 * and opening or closing menus through the gamplaymanager reference; Escape and gamepause also set
 * GamePaused. Start restores normal time, clears those flags, arms the Once guards and zeroes
 * several PlayerPrefs keys. The level-clear branch runs its one-time work behind LevelClearedOnce:
 * an ad, an energy cost and a panel shown two seconds later through Invoke. The pause branch
 * reapplies its menus every paused frame but shows its ad only while PauseOnce is still true.
 */
using UnityEngine;
public class GameManager : MonoBehaviour {

    public GameObject YouWon;
    public GameObject levelClearPanel;
    public static bool GameOver;
    public static bool LevelCleared;
    public static bool GamePaused;
    private float move;

    public Menu1 Levelclear_menu;
    public Menu1 Pause_Menu;
    public Menu1 gameplaymenu;

    public gamplaymanager Manager;

    private bool LevelClearedOnce;
    private bool GameOverOnce;
    public static bool PauseOnce;
    private AudioSource audio;

    public GameObject Commentry;

    // Use this for initialization
    void Start()
    {
        Pause_Menu.gameObject.SetActive(false);
        Levelclear_menu.gameObject.SetActive(false);
        
        YouWon.SetActive(false);
        levelClearPanel.SetActive(false);
        
        // Time.timeScale is global and survives scene loads, so a level entered after a pause
        // would otherwise stay frozen.
        Time.timeScale = 1f;

        audio = GetComponent<AudioSource>();
        GameOver = false;
        GamePaused = false;

        PlayerPrefs.SetInt("Pause", 0);
        PlayerPrefs.SetInt("LevelClear", 0);
        PlayerPrefs.SetInt("GameOver", 0);
        PlayerPrefs.SetInt("RewardVideo", 0);
        PlayerPrefs.SetInt("Load", 0);

        // The Once guards start true and each branch clears its own after one pass, so the ad and
        // the energy cost run a single time until Start runs again.
        LevelClearedOnce = true;
        GameOverOnce = true;
        PauseOnce = true;
        LevelCleared = false;
    }

    // Update is called once per frame
    void Update()
    {
        
        // Check if the player pressed the escape key
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Set the time scale to near zero to “freeze” everything
            Time.timeScale = 0.00001f;
            // Set the GamePaused to true to show the menu.
            GamePaused = true;
        }
        
        if (LevelCleared)
        {
            if (LevelClearedOnce)
            {
                AdsManager.ShowAd();
                Commentry.SetActive(false);
                YouWon.SetActive(true);
                Invoke("ShowPanel", 2f);
                if (PlayerPrefs.GetInt("InfiniteEnergy") == 0)
                {
                  // Energy drops by 0.02 per clear, so a full 1.0 reaches zero after 50 clears;
                  // InfiniteEnergy set to 1 skips the cost.
                  PlayerPrefs.SetFloat("Energy", PlayerPrefs.GetFloat("Energy") - 0.02f);
                }
                Cursor.visible = true;
                Screen.lockCursor = false;
                Manager.OtherMenuopen(Levelclear_menu);
                Manager.OtherMenu(gameplaymenu);
                 LevelClearedOnce = false;
            }
        }
        
        else if (GamePaused)
        {
            Cursor.visible = true;
            Screen.lockCursor = false;
            Manager.OtherMenuopen(Pause_Menu);
            Manager.OtherMenu(gameplaymenu);
            Time.timeScale = 0.00001f;
            if (PauseOnce)
            {
                AdsManager.ShowAd();
                Debug.Log("Pause");
                PauseOnce = false;
                PlayerPrefs.SetInt("Pause",1);
            }
        }
    }
    public void gamepause()
    {
        // Set the time scale to near zero to “freeze” everything
        Time.timeScale = 0.00001f;
        // Set the GamePaused to true to show the menu.
        GamePaused = true;
    }
    public static bool continue_game = true;

    public void ShowPanel()
    {
        levelClearPanel.SetActive(true);
    }
}
