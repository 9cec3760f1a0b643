using UnityEngine;
using UnityEngine.UI;

public class LoadingPercentage2 : MonoBehaviour
{
    public Text _MyText;
    float Fill_Amount;

    // Use this for initialization
    void Start()
    {
        Fill_Amount = 0; //Initializing
        _MyText.text = "0%"; //Initializing
        Fill_Amount = this.GetComponent<Image>().fillAmount; //Initializing
    }

    void Update()
    {
        // Until async1 is set, the 0% from Start stays.
        if (gamplaymanager.async1 != null)
        {
            Fill_Amount = gamplaymanager.async1.progress; // Getting progress from the scene loading operation.
            // Floor shows 0.996 as 99%, never rounding up to 100% early.
            _MyText.text = Mathf.Floor(gamplaymanager.async1.progress * 100).ToString() + "%"; //Assing value to Text UI.
        }
    }
}
