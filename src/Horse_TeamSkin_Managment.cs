/*
 * Manages horse skins through a PlayerPrefs string "HorseSkins" in which character i is '1' when
 * skin i is owned and '0' when it is not, together with "SelectedSkin" and "Cash". Start builds
 * that string once and then Initialize fills each skin's labels and previews the saved selection.
 * Select_Skin saves an index and previews its texture on the temporary material, BuySkin marks it
 * owned and deducts cash or opens the store, and ApplySkin copies it onto the original material.
 * BuySkin and ApplySkin both act on whatever index Select_Skin last saved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Horse_TeamSkin_Managment : MonoBehaviour
{

    public SkinnedMeshRenderer HorseMeshRenderer;
    public Material HorseOrignalMaterial;
    public Material HorseTempMaterial;

    public HorseSkinInfo[] HorseSkins;

    public Text ButtonText;
    public Text ButtonTextApply;
    public Text ButtonWortText;
    public GameObject ApplySkinButton;
    public GameObject PreviewSkinButton;

    public GameObject Store;

    /// <summary>
    /// One entry per skin; its array index is also its character position in the ownership string
    /// and the value stored as SelectedSkin.
    /// </summary>
    [Serializable]
    public struct HorseSkinInfo
    {
        public Texture MainTexture;
        public string SkinName;
        public int SkinWorth;
        public Text SkinText;
        public Text WorthText;
    }

    // Use this for initialization
    void Start()
    {

        // Runs only until "Setstring" is 1: with three skins an empty string grows to "000", and
        // later starts keep purchases.
        if (PlayerPrefs.GetInt("Setstring") == 0)
        {
            for (int i = 0; i < HorseSkins.Length; i++)
            {
                PlayerPrefs.SetString("HorseSkins", PlayerPrefs.GetString("HorseSkins") + '0');
                Debug.Log(PlayerPrefs.GetString("HorseSkins"));
            }
            PlayerPrefs.SetInt("Setstring", 1);
        }
        Initialize();
    }

    public void Change_to_OrignalMat()
    {
        // Puts back the material that ApplySkin writes to, while Change_to_TmpMat shows the
        // preview material that Select_Skin writes to.
        HorseMeshRenderer.material = HorseOrignalMaterial;
    }

    public void Change_to_TmpMat()
    {
        HorseMeshRenderer.material = HorseTempMaterial;
    }

    //To Initailize All Skin Button
    public void Initialize()
    {
        string tempSkins = PlayerPrefs.GetString("HorseSkins");
        for (int i = 0; i < HorseSkins.Length; i++)
        {
            // The ownership string must be at least as long as HorseSkins or this indexing throws;
            // a character other than '1' or '0' leaves WorthText unchanged.
            if (tempSkins[i] == '1')
            {
                HorseSkins[i].WorthText.text = "Owned";
            }
            else if (tempSkins[i] == '0')
            {
                HorseSkins[i].WorthText.text = HorseSkins[i].SkinWorth.ToString();
            }

            HorseSkins[i].SkinText.text = HorseSkins[i].SkinName;
        }
        // SelectedSkin reads as 0 when it was never saved, so the first skin is previewed by
        // default.
        HorseTempMaterial.mainTexture = HorseSkins[PlayerPrefs.GetInt("SelectedSkin")].MainTexture;

    }

    //To Select the current Select Skin 
    public void Select_Skin(int i)
    {
        PlayerPrefs.SetInt("SelectedSkin", i);
        HorseTempMaterial.mainTexture = HorseSkins[i].MainTexture;
        string tempSkins = PlayerPrefs.GetString("HorseSkins");
        // An owned skin shows only the Apply button, while an unowned one shows buy text, its
        // price and the preview button.
        if (tempSkins[i] == '1')
        {
            ApplySkinButton.SetActive(true);
            PreviewSkinButton.SetActive(false);
            ButtonTextApply.text = "Apply " + HorseSkins[i].SkinName + " Skin";
        }
        else if (tempSkins[i] == '0')
        {
            ButtonText.text = "Buy " + HorseSkins[i].SkinName + " Skin";
            ButtonWortText.text = HorseSkins[i].SkinWorth.ToString();
            ApplySkinButton.SetActive(false);
            PreviewSkinButton.SetActive(true);
        }
    }

    //To buy your selected Skin
    //on clickig "Buy*skin Name*skin"  button



    public void BuySkin()
    {
        if (PlayerPrefs.GetInt("Cash") >= HorseSkins[PlayerPrefs.GetInt("SelectedSkin")].SkinWorth)
        {
            //Buying Mechanisim
            string tempSkins = PlayerPrefs.GetString("HorseSkins");
            Debug.Log("Tmp" + tempSkins);
            // Remove then Insert replaces one character: with "010" and selection 2, Remove gives
            // "01" and Insert gives "011".
            tempSkins = tempSkins.Remove(PlayerPrefs.GetInt("SelectedSkin"), 1);
            Debug.Log("Tmp" + tempSkins);
            tempSkins = tempSkins.Insert(PlayerPrefs.GetInt("SelectedSkin"), "1");
            Debug.Log("Tmp" + tempSkins);
            PlayerPrefs.SetString("HorseSkins", tempSkins);
            Debug.Log(PlayerPrefs.GetString("HorseSkins"));


            ApplySkinButton.SetActive(true);
            PreviewSkinButton.SetActive(false);
            // Price example: Cash 800 and SkinWorth 500 leave 300, and Initialize then relabels
            // that skin "Owned".
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - HorseSkins[PlayerPrefs.GetInt("SelectedSkin")].SkinWorth);

            Initialize();
        }
        else
        {
            //Redirect To Store
            Store.SetActive(true);

        }

    }



    //Applies the selected skin to the horse
    public void ApplySkin()
    {
        // Changes the texture on the HorseOrignalMaterial object itself, which
        // Change_to_OrignalMat puts on the mesh.
        HorseOrignalMaterial.mainTexture = HorseSkins[PlayerPrefs.GetInt("SelectedSkin")].MainTexture;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
