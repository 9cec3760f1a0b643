/*
 * Switches the gameplay UI panels. Replay, Next and Mainmenu each clear GameManager's pause and
 * level cleared flags, set the time scale back to 1, show the loading panel and use Invoke to
 * start an asynchronous scene load one second later. The load operation is stored in the static
 * sceneLoad, which Start resets.
 */
using UnityEngine;
using UnityEngine.UI;

public class gamplaymanager : MonoBehaviour
{
    public Menu1 CurrentMenu;
    public Menu1 gamplaymenu;
    
    public Menu1 loadingmenu;
    
    public static AsyncOperation sceneLoad;
    // Use this for initialization
    void Start()
    {
        // Static fields outlive the scene, so the previous scene's load operation is cleared here.
        sceneLoad = null;
        loadingmenu.gameObject.SetActive(false);
        // The time scale carries over across scene loads, so a pause that left it at 0 would
        // otherwise freeze the new scene.
        Time.timeScale = 1;
        ShowMenu(CurrentMenu);
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void ShowMenu(Menu1 menu)
    {
        // Does nothing while there is no current panel, so a CurrentMenu left null in the
        // Inspector turns switching off.
        if(CurrentMenu != null)
        {
            CurrentMenu.gameObject.SetActive(false);
            CurrentMenu = menu;
            CurrentMenu.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Opens menu on top of the current panel without hiding it, then makes menu the current one.
    /// </summary>
    public void Showothermenu(Menu1 menu)
    {
        if (CurrentMenu != null)
        {
            CurrentMenu = menu;
            CurrentMenu.gameObject.SetActive(true);
        }
    }
    public void OtherMenu(Menu1 othermenu)
    {
        if(othermenu!=null)
        {
            othermenu.gameObject.SetActive(false);
        }
    }

    public void OtherMenuopen(Menu1 othermenu)
    {
        if (othermenu != null)
        {
            othermenu.gameObject.SetActive(true);
        }
    }

    public void Replay(Menu1 current_menu)
    {
        GameManager.GamePaused = false;
        GameManager.LevelCleared = false;
        loadingmenu.gameObject.SetActive(true);
        if (current_menu != null)
        {
            current_menu.gameObject.SetActive(false);
        }
        // This is set before Invoke because Invoke counts scaled time and would never fire at a
        // time scale of 0.
        Time.timeScale = 1;
        Invoke("loadlevel", 1);
        
    }

    public void Resume(Menu1 current_menu)
    {
        gamplaymenu.gameObject.SetActive(true);
        if (current_menu != null)
        {
            current_menu.gameObject.SetActive(false);
        }
        GameManager.GamePaused = false;
        GameManager.PauseOnce = true;
        Time.timeScale = 1;
    }


    public void Next(Menu1 current_menu)
    {
        GameManager.GamePaused = false;
        GameManager.LevelCleared = false;
        Time.timeScale = 1;
        loadingmenu.gameObject.SetActive(true);
        if (current_menu != null)
        {
            current_menu.gameObject.SetActive(false);
        }
        Invoke("loadnextlevel", 1);
        Time.timeScale = 1;
    }

    public void Mainmenu(Menu1 current_menu)
    {
        GameManager.GamePaused = false;
        GameManager.LevelCleared = false;
        Time.timeScale = 1;
        loadingmenu.gameObject.SetActive(true);
        if (current_menu != null)
        {
            current_menu.gameObject.SetActive(false);
        }
        Invoke("levelMenu", 1);
    }

    void loadlevel()
    {
        sceneLoad = Application.LoadLevelAsync(Application.loadedLevel);
    }
    void loadnextlevel()
    {
        sceneLoad = Application.LoadLevelAsync(Application.loadedLevel + 1);
    }

    void levelMenu()
    {
        // Loads build index 2 directly, not an offset from the current level.
        sceneLoad = Application.LoadLevelAsync(2);
    }

}
