/*
 * Moves this object at 0.5 units per second from waypoint to waypoint in the order of the
 * Waypoints children, looping back to the first after the last.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour {

    public Transform[] Waypoint;
    public GameObject Waypoints;
    public Transform LookTarget;
    int currentPoint = 0;
    float dist;

	// Use this for initialization
	void Start ()
    {
        Waypoint = new Transform[Waypoints.transform.childCount];

        for (int i = 0; i < Waypoints.transform.childCount; i++)
        {
            Waypoint[i] = Waypoints.transform.GetChild(i);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        transform.position = Vector3.MoveTowards(transform.position, Waypoint[currentPoint].position, 0.5f * Time.deltaTime);
       
        dist = Vector3.Distance(transform.position, Waypoint[currentPoint].position);

        // Within 1 unit the target advances; the last index wraps to 0, so the camera keeps
        // circling the route indefinitely.
        if (dist < 1 && currentPoint < Waypoint.Length)
        {
            if(currentPoint == Waypoint.Length - 1)
            {
                currentPoint = 0;
            }
            else
            {
                currentPoint++;
            }
        }
    }
}
