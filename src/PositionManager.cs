/*
 * Raises the static RaceFinishedEvent when an object tagged Player enters this trigger, if
 * anything has subscribed.
 */
using UnityEngine;

public class PositionManager : MonoBehaviour {

    public delegate void RaceFinished();
    public static event RaceFinished RaceFinishedEvent;

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player" && RaceFinishedEvent != null)
        {
            RaceFinishedEvent();
        }
    }
}
