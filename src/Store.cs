/*
 * Shows the rewarded video button only while the ad SDK reports a rewarded video at the default
 * location, and passes UI button presses on to the ads and purchase managers. Each Buy method
 * sends one fixed product id.
 */
using UnityEngine;
using ChartboostSDK;

public class Store : MonoBehaviour
{
    public GameObject RewardVideoButton;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // This check runs every frame, so the button hides as soon as no video is available.
        if (Chartboost.hasRewardedVideo(CBLocation.Default))
        {
            RewardVideoButton.SetActive(true);
        }
        else
        {
            RewardVideoButton.SetActive(false);
        }
    }

    public void RewardVideoBtn()
    {
        AdsManager.ShowChartboostRewardVideo();
    }

    public void Buy1()
    {
        PurchaseManager.Purchase("50kcash_1");
    }

    public void Buy2()
    {
        PurchaseManager.Purchase("110kcash_2");
    }

    public void Buy3()
    {
        PurchaseManager.Purchase("220kcash_3");
    }

    public void Buy4()
    {
        PurchaseManager.Purchase("330kcash_4");
    }

    public void Buy5()
    {
        PurchaseManager.Purchase("450kcash_5");
    }

    public void Buy6()
    {
        PurchaseManager.Purchase("600kcash_5");
    }
}
