using UnityEngine;
using UnityEngine.UI;

public class LoadingPercentage2 : MonoBehaviour
{
    public Text _MyText;

    // Use this for initialization
    void Start()
    {
        _MyText.text = "0%"; //Initializing
    }

    void Update()
    {
        // Until sceneLoad is set, the 0% from Start stays.
        if (gamplaymanager.sceneLoad != null)
        {
            // Floor shows 0.996 as 99%, never rounding up to 100% early.
            _MyText.text = Mathf.Floor(gamplaymanager.sceneLoad.progress * 100).ToString() + "%"; //Assing value to Text UI.
        }
    }
}
