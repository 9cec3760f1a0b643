using UnityEngine;
using UnityEngine.UI;

public class ChangeSprites : MonoBehaviour {
    
	public Sprite[] mySprites;
	int i;
	// Use this for initialization
	void Start ()
    {
        // Swaps frames every 0.08 s, 12.5 per second, looping mySprites.
        InvokeRepeating("changeSprites", 0.0f, 0.08f);
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void changeSprites()
    {
        
        GetComponent<Image>().sprite = mySprites[i];
		
		if(i == mySprites.Length-1) {
			i = 0;
		} else {
			i++;
		}
		
    }
}
