/*
 * Moves the attached camera along the child transforms of Waypoints, in hierarchy order, turning
 * it toward Target each frame. Start collects the children; Update moves the camera toward the
 * current point at 0.5 units per second. When the camera comes near the last point, it jumps to a
 * randomly chosen point, which can be the first or the last.
 */
using UnityEngine;

public class CameraAngel : MonoBehaviour {


    public Transform[] Waypoint;
    public GameObject Waypoints;
    int currentPoint;
    float dist;

    public Transform Target;
    void Start()
    {
        GetComponent<Camera>().far = 100;
        Waypoint = new Transform[Waypoints.transform.childCount];
        for (int i = 0; i < Waypoints.transform.childCount; i++)
        {
            Waypoint[i] = Waypoints.transform.GetChild(i);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
        // At index 0 the camera is placed on the first point, so dist is 0 and the index moves on
        // in that same frame.
        if (currentPoint == 0)
        {
            transform.position = Waypoint[currentPoint].position;
        }
        transform.LookAt(Target);
        transform.position = Vector3.MoveTowards(transform.position, Waypoint[currentPoint].position, 0.5f * Time.deltaTime);
        dist = Vector3.Distance(transform.position, Waypoint[currentPoint].position);
        // Closer than 1 unit advances; closer than 1 unit to the last point, a random one is jumped to.
        if (dist < 1 && currentPoint < Waypoint.Length - 1)
        {
            currentPoint++;

        }
        else if (dist < 1 && currentPoint == Waypoint.Length - 1)
        { currentPoint = UnityEngine.Random.Range(0, Waypoint.Length);
            transform.position = Waypoint[currentPoint].position;
        }
    }
}
