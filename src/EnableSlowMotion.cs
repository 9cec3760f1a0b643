/*
 * When an object tagged Player enters the trigger, this moves FocusCam 2 units down its local x,
 * sets crowd volume to 0.2, plays Clip1 and slows time to 0.1. ResetTime then restores time and
 * the camera after 0.3 scaled seconds, about 3 real seconds. The crowd volume stays at 0.2.
 */
using UnityEngine;

public class EnableSlowMotion : MonoBehaviour {

    public Transform FocusCam;
    public AudioClip Clip1;
    // Use this for initialization
    public AudioSource crowd;
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    Vector3 Prev_Pos;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
             Prev_Pos = FocusCam.localPosition;
            FocusCam.localPosition =new Vector3( Prev_Pos.x-2, Prev_Pos.y, Prev_Pos.z);
             crowd.volume = 0.2f;
            GetComponent<AudioSource>().PlayOneShot(Clip1);
            Time.timeScale = 0.1f;
            Invoke("ResetTime", 0.3f);
        }   
    }    
    void ResetTime()
    {
        Time.timeScale = 1;
        FocusCam.localPosition = Prev_Pos;
    }
}
