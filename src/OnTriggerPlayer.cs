/*
 * A Player-tagged collider entering this trigger shows the start button and swaps the player
 * camera for the other one.
 */
using UnityEngine;

public class OnTriggerPlayer : MonoBehaviour {

    public GameObject Playercam, otherCam, StartBtn;

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            StartBtn.SetActive(true);
            Playercam.SetActive(false);
            otherCam.SetActive(true);
        }
    }
}
