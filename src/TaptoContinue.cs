/*
 * Shows a loading screen and loads the next scene in build order half a second later. The once
 * flag makes repeated taps start only one load.
 */
using UnityEngine;

public class TaptoContinue : MonoBehaviour {

    public GameObject LoadingScreen;
    bool once = true;

	void Start ()
	{
	    once = true;
	}
	
	public void LoadLevel ()
	{
       Application.LoadLevel(Application.loadedLevel + 1);
	}

    public void LoadMenu ()
    {

        if(once)
        {
            Invoke("LoadLevel",0.5f);
            LoadingScreen.SetActive(true);
            once = false;
        }
     
    }

    void Update ()
    {

    }
}
