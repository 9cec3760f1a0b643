/*
 * Shows the stored Energy value as an Image fill and as a floored percentage, so 0.756 shows
 * "75%". It refreshes at Start and whenever MenuManger.UpdateEnergy fires while this component is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyManagment : MonoBehaviour {

    public Text EnergyText;
	
	private void OnEnable()
	{
		MenuManger.UpdateEnergy += CheckEnergyBar;
	}
	
	private void OnDisable()
	{
		MenuManger.UpdateEnergy -= CheckEnergyBar;
	}
	
    void Start () 
    {
		CheckEnergyBar();
    }

    public void CheckEnergyBar()
    {
        GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("Energy");
        EnergyText.text = Mathf.Floor(PlayerPrefs.GetFloat("Energy")*100) .ToString() + "%";
    }
}
