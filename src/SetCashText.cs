using UnityEngine;
using UnityEngine.UI;

public class SetCashText : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
        GetComponent<Text>().text = PlayerPrefs.GetInt("Cash").ToString();
	}
}
