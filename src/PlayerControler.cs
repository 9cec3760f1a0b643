/*
 * Moves the player's horse along a chain of waypoints once the race starts, treating horse and
 * rider animation speed as race speed. Awake sets MaxSpeed from saved stats, Start gathers the
 * waypoints, and StartRace sets the shared flag that Update waits on. While racing, ReduceSpeed
 * lowers speed on a timer, and Boost runs a two-click timing meter whose coroutine and flags reset
 * each other.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerControler : MonoBehaviour {

    public Transform[] Waypoint;
    public GameObject Waypoints;
    /// <summary>
    /// Index into Waypoint of the point currently steered toward; it stops at the last index.
    /// </summary>
    int currentPoint = 0;
    float dist;

    public GameObject Textshow;
    public Image speedBar;

    bool StopCorutine = false;
    float BoostValue = 0;
    /// <summary>
    /// Boost's click state: First means the next click starts the meter, and Second means it grades
    /// it.
    /// </summary>
    bool BoostClickFirst = true, BoostClickSecond = false;
    public Image BoostArrows;
    public GameObject BoostBar;

    Animator anim;
    public Animator rideranim;

    public float MinSpeed;
    public float MaxSpeed;
    public float startSpeed;
    public float CurrentSpeed;

    public GameObject Hint;
    bool ClickAgain = false;

    public static bool startRace = false;
    bool once = true, hintOnce = true;

    void OnEnable()
    {
        PositionManager.RaceFinishedEvent += CheckFinishStatus;
    }

    void OnDisable()
    {
        PositionManager.RaceFinishedEvent -= CheckFinishStatus;
    }

    public void CheckFinishStatus()
    {
        GameManager.LevelCleared = true;
        // The scene index minus 3 gives the mission number. For example, scene 5 is mission 2, and
        // levelscleared is raised to at least 3 but never lowered.
        int mission = Application.loadedLevel - 3;
        if (PlayerPrefs.GetInt("levelscleared") < mission + 1)
            PlayerPrefs.SetInt("levelscleared", mission + 1);
        PlayerPrefs.SetInt("TotalWins", PlayerPrefs.GetInt("TotalWins") + 1);
        PlayerPrefs.SetInt("Achievement", 1);
        PlayerPrefs.SetInt("AchievementNo", mission);
    }

    void Awake()
    {
        // A SpeedValue of 0 gives 0.5, and 250 gives 1.5.
        MaxSpeed = 0.5f + PlayerPrefs.GetFloat("SpeedValue") / 250;
    }

    // Use this for initialization
    void Start ()
    {
        anim = GetComponent<Animator>();
        anim.applyRootMotion = true;

        Waypoint = new Transform[Waypoints.transform.childCount];

        for (int i=0; i< Waypoints.transform.childCount; i++)
        {
            Waypoint[i] = Waypoints.transform.GetChild(i);
        }

        once = true;
        startRace = false;

        BoostClickFirst = true;
        BoostClickSecond = false;
        StopCorutine = false;

        CurrentSpeed = startSpeed;
    }
	
	// Update is called once per frame
	void Update ()
    {
	    if(startRace)
        {
            Quaternion quat = Quaternion.LookRotation(Waypoint[currentPoint].position - transform.position);
            // Using deltaTime as the Slerp fraction turns only part of the way each frame, giving
            // a gradual turn.
            transform.rotation = Quaternion.Slerp(transform.rotation, quat, Time.deltaTime);

            dist = Vector3.Distance(transform.position, Waypoint[currentPoint].position);

            // Within 1 unit the target advances, except at the last waypoint, which stays the
            // target.
            if (dist < 1 && currentPoint < Waypoint.Length - 1)
            {
                currentPoint ++;
            }

            // The rider is clamped from the horse's speed, so both animations stay in step within
            // MinSpeed and MaxSpeed.
            anim.speed = Mathf.Clamp(anim.speed, MinSpeed, MaxSpeed);
            rideranim.speed = Mathf.Clamp(anim.speed, MinSpeed, MaxSpeed);

            // Runs on the first racing frame only, after that frame's clamp, so startSpeed is
            // first clamped on the next frame.
            if(once)
            {
                anim.speed = startSpeed;
                // Repeats every 0.5 + StaminaValue/250 seconds; for example, 125 gives 1 second,
                // so more stamina means slower decay.
                InvokeRepeating("ReduceSpeed", 1, 0.5f + PlayerPrefs.GetFloat("StaminaValue") / 250);
                once = false;
            }
            CurrentSpeed = anim.speed;

            speedBar.fillAmount = CurrentSpeed / MaxSpeed;
        }
	}

    public void StartRace()
    {
        startRace = true;
        anim.SetBool("Gallop", true);
        rideranim.SetBool("Gallop", true);
    }

    public void ReduceSpeed()
    {
        // Higher AccValue picks a milder factor, from 0.95 for (160,180] up to 0.99 for (230,251);
        // values outside 160 to 251 leave speed unchanged. For example, 195 multiplies speed by
        // 0.97 on each call.
        if (PlayerPrefs.GetFloat("AccValue") <= 180 && PlayerPrefs.GetFloat("AccValue") > 160)
        {
            anim.speed *= 0.95f;
            rideranim.speed *= 0.95f;
        }
        else if (PlayerPrefs.GetFloat("AccValue") <= 190 && PlayerPrefs.GetFloat("AccValue") > 180)
        {
            anim.speed *= 0.96f;
            rideranim.speed *= 0.96f;
        }
        else if (PlayerPrefs.GetFloat("AccValue") <= 200 && PlayerPrefs.GetFloat("AccValue") > 190)
        {
            anim.speed *= 0.97f;
            rideranim.speed *= 0.97f;
        }
        else if (PlayerPrefs.GetFloat("AccValue") <= 230 && PlayerPrefs.GetFloat("AccValue") > 200)
        {
            anim.speed *= 0.98f;
            rideranim.speed *= 0.98f;
        }
        else if (PlayerPrefs.GetFloat("AccValue") < 251 && PlayerPrefs.GetFloat("AccValue") > 230)
        {
            anim.speed *= 0.99f;
            rideranim.speed *= 0.99f;
        }
    }
    
    public void Boost()
    {
        if(BoostClickFirst)
        {
            StartCoroutine(StartCalculating(3));
            BoostClickSecond = true;
            BoostClickFirst = false;
        }
        else if(BoostClickSecond)
        {
            // Perfect is (210,220], about 2.1 to 2.2 seconds after the first click; Good is
            // (200,210] or (220,240]. Exactly 200 matches no branch, so nothing shows but the
            // state still resets.
            if(BoostValue > 210 && BoostValue <= 220)
            {
                anim.speed = MaxSpeed;
                rideranim.speed = MaxSpeed;
                StartCoroutine(Bar_Effect(1, "Perfect"));
            }
            else if(BoostValue > 220 && BoostValue <= 240)
            {
                anim.speed += 0.5f;
                rideranim.speed = anim.speed + 0.5f;
                StartCoroutine(Bar_Effect(1, "Good"));
            }
            else if(BoostValue > 240)
            {
                StartCoroutine(Bar_Effect(1, "Late"));
            }
            else if (BoostValue <= 210 && BoostValue > 200)
            {
                anim.speed += 0.5f;
                rideranim.speed = anim.speed + 0.5f;
                StartCoroutine(Bar_Effect(1, "Good"));
            }
            else if (BoostValue < 200)
            {
                StartCoroutine(Bar_Effect(1, "Early"));
            }
            // Makes the running StartCalculating loop exit on its next frame, which then zeroes
            // the arrow and the value.
            StopCorutine = true;
            BoostClickSecond = false;
            BoostClickFirst = true;
        }
    }

    IEnumerator StartCalculating(float overTime)
    {
        float startTime = Time.time;

        // Without a second click within overTime, the loop ends by itself and the reset below
        // restores first-click state.
        while (Time.time < startTime + overTime && !StopCorutine)
        {
            // The arrow rises linearly from 0 to 300 over overTime, about 100 units a second for 3
            // seconds, and BoostValue reads its height back.
            BoostArrows.rectTransform.anchoredPosition = new Vector3(0, Mathf.Lerp(0, 300, (Time.time - startTime) / overTime), 0);
            BoostValue = BoostArrows.rectTransform.anchoredPosition.y;

            // In Scene1 only, the first entry into the perfect window pauses the game; Time.time
            // stops at timeScale 0, so the arrow holds until ClickBoostAgain.
            if (Application.loadedLevelName == "Scene1" && hintOnce && BoostValue > 210 && BoostValue <= 220)
            {
                Time.timeScale = 0;
                Hint.SetActive(true);
                ClickAgain = true;
                hintOnce = false;
            }

            yield return null;
        }

        StopCorutine = false;
        BoostValue = 0;
        BoostArrows.rectTransform.anchoredPosition = Vector3.zero;
        BoostClickSecond = false;
        BoostClickFirst = true;
    }

    public void ClickBoostAgain()
    {
        if(ClickAgain)
        {
            Time.timeScale = 1;
            Hint.SetActive(false);
            ClickAgain = false;
        }
    }

    IEnumerator Bar_Effect(float overTime, string Value)
    {
        Textshow.SetActive(true);

        // Value picks both the BoostBar animation clip and the text and colour shown; any other
        // string leaves the previous text showing.
        switch (Value)
        {
            case ("Perfect"):

                BoostBar.GetComponent<Animation>().Play("Perfect");
                Textshow.GetComponent<Text>().text = "PERFECT";
                Textshow.GetComponent<Text>().color = Color.green;
                break;
            case ("Good"):

                BoostBar.GetComponent<Animation>().Play("Good");
                Textshow.GetComponent<Text>().text = "GOOD";
                Textshow.GetComponent<Text>().color = Color.green;
                break;
            case ("Late"):

                BoostBar.GetComponent<Animation>().Play("LateAnimation");
                Textshow.GetComponent<Text>().color = Color.red;
                Textshow.GetComponent<Text>().text = "LATE";
                break;
            case ("Early"):
                BoostBar.GetComponent<Animation>().Play("Early");
                Textshow.GetComponent<Text>().text = "EARLY";
                Textshow.GetComponent<Text>().color = Color.yellow;
                break;
        }

        yield return new WaitForSeconds(overTime);
    }
}
