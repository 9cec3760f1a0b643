/*
 * Tracks two timed rewards through PlayerPrefs, so they carry over between app runs: a periodic
 * coin bonus and an energy refill. Start seeds energy on the first run and then runs both checks,
 * and Update repeats the coin check every frame and drives the energy countdown. The coin timer
 * compares a stored start time against goldCoinTimeHours, grants cash and reschedules a device
 * local notification. The energy timer starts when Energy is at or below zero, counts down in the
 * energyRefillTimer text, and refills energy to 1 when it runs out. CheckEnergy and Update share
 * the EnergyTimerSet flag and the EnergyInitialTime string.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class NotificationsScript : MonoBehaviour
{
    AudioSource myAudio;
    public EnergyManagment EnergyManagmentObj;
    
    public GameObject energyRefillTimer;
    public GameObject energyNotification;
    public GameObject coinNotification;    
    
    public AudioClip clickSFX;

    public int energyRefillTimeMinutes;
    public float goldCoinTimeHours;

    public Texture2D bigPicEnergy;
    public Texture2D bigPicCoin;

    public string energyNotMsg;
    public string coinNotMsg;
    
    public string smallIconName;           
    public string largeIconName;
       

    void Start()
    {
        // GetInt returns 0 for a missing key, so this branch runs only while "Fisttime" has never
        // been stored; it gives the player a starting energy of 1.
        if(PlayerPrefs.GetInt("Fisttime") == 0)
        {
            PlayerPrefs.SetFloat("Energy", 1);
            PlayerPrefs.SetInt("Fisttime", 1);
        }

        CheckEnergy();
        CheckCoinNotification();
    }

    void Awake()
    {
        myAudio = GetComponent<AudioSource>();
    }

    void CheckCoinNotification()
    {
        //If it's the first time the game is executed on the device
        if(PlayerPrefs.GetString("CoinInitialTime") == string.Empty)
        {
            //Starts the counter and, if the application is closed, the notification position on the notification bar is refreshed
            PlayerPrefs.SetString("CoinInitialTime", DateTime.Now.ToString());
            // The delay is in seconds, so a goldCoinTimeHours of 1.5 gives 1.5*60*60 = 5400.
            LocalNotificationManager.ScheduleLocalNotification("Horse Racing 3D", coinNotMsg, (int)(goldCoinTimeHours*60*60), smallIconName, largeIconName, string.Empty, bigPicCoin, true);
        }
        else
        {
            //It will check if the time specified by the timer has passed (followed by notification)
            if((int)(DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("CoinInitialTime"))).TotalSeconds >= (goldCoinTimeHours*60*60))
            {
                // The start time is reset before the cash is granted, so the next frame measures
                // from now and does not grant again.
                PlayerPrefs.SetString("CoinInitialTime", DateTime.Now.ToString());                
                ShowCoinNotification();
                //Clears and resets the notifications list
                LocalNotificationManager.CancelLocalNotification(coinNotMsg);
                // Cancelling and then rescheduling keeps a single device notification, timed from
                // the new start time.
                LocalNotificationManager.ScheduleLocalNotification("Horse Racing 3D", coinNotMsg, (int)(goldCoinTimeHours*60*60), smallIconName, largeIconName, string.Empty, bigPicCoin, true);
            }
        }
    }

    void CheckEnergy()
    {
        if(PlayerPrefs.GetFloat("Energy") <= 0)
        {
            energyRefillTimer.SetActive(true);            

            // The flag keeps the first start time, so calls on later frames while energy stays at
            // zero do not restart the countdown or schedule a second notification.
            if(PlayerPrefs.GetInt("EnergyTimerSet") == 0)
            {
                PlayerPrefs.SetInt("EnergyTimerSet", 1);
                PlayerPrefs.SetString("EnergyInitialTime", DateTime.Now.ToString());

                LocalNotificationManager.ScheduleLocalNotification("Horse Racing 3D", energyNotMsg, energyRefillTimeMinutes*60, smallIconName, largeIconName, string.Empty, bigPicEnergy, true);
            }
        }
        else
        {            
            energyRefillTimer.SetActive(false);

            //If the energy timer variable still holds the initialization, it's erased, else it will overwrite a previous value if an energy notification hasn't been fired before refilling the energy supply
            if(PlayerPrefs.GetInt("EnergyTimerSet") == 1)
            {
                // Clearing EnergyInitialTime also makes Update skip the countdown until a new
                // timer starts.
                PlayerPrefs.SetInt("EnergyTimerSet", 0);                
                PlayerPrefs.SetString("EnergyInitialTime", string.Empty);

                LocalNotificationManager.CancelLocalNotification(energyNotMsg);
            }
        }
    }

    void Update()
    {
        CheckCoinNotification();

        if(PlayerPrefs.GetInt("EnergyTimerSet") == 1)
        {
            // If energy was refilled by other means while the timer ran, CheckEnergy clears the
            // timer and cancels the notification.
            if(PlayerPrefs.GetFloat("Energy") > 0)
            {
                CheckEnergy();
            }

            if(PlayerPrefs.GetString("EnergyInitialTime") != string.Empty)
            {
                TimeSpan t = DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("EnergyInitialTime"));
                // Remaining seconds: with 30 minutes and 100 seconds elapsed, 1800 - 100 = 1700.
                double newTime = (energyRefillTimeMinutes*60f) - t.TotalSeconds;

                if(newTime <= 0)
                {
                    newTime = 0;  
                    
                    // The refill calls CheckEnergy, which resets EnergyTimerSet and
                    // EnergyInitialTime, so this fires once per countdown.
                    ShowEnergyNotification();
                }
                
                // 1700 seconds shows as 28:20, since 1700/60 = 28 and 1700%60 = 20.
                energyRefillTimer.GetComponent<Text>().text = string.Format("{0:00}:{1:00}", (int)(newTime/60), (int)(newTime%60));
            }            
        }                
    }

    void ShowEnergyNotification()
    {
        PlayerPrefs.SetFloat("Energy", 1);

        CheckEnergy();
        EnergyManagmentObj.CheckEnergyBar();

        energyNotification.SetActive(true);        
    }

    void ShowCoinNotification()
    {
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash")+10000);
        coinNotification.SetActive(true);
    }
    
    public void CloseEnergyNotification()
    {        
        energyNotification.SetActive(false);
        
        // Uses the AudioSource cached in Awake.
        myAudio.PlayOneShot(clickSFX);
    }
    
    public void CloseCoinNotification()
    {
        coinNotification.SetActive(false);
        
        myAudio.PlayOneShot(clickSFX);
    }
}
