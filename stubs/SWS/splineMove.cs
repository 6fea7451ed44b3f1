// Stands in for splineMove of the SWS (Simple Waypoint System) path-mover plugin: while enabled it
// moves its object through its waypoints at its speed, facing the next one.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Transform[] waypoints;
        public float speed = 5;
        int next;
        bool paused;

        // Enabling it again starts it again.
        void OnEnable()
        {
            paused = false;
        }

        void Update()
        {
            if (paused || next >= waypoints.Length)
                return;
            transform.LookAt(waypoints[next]);
            transform.position = Vector3.MoveTowards(transform.position, waypoints[next].position, speed * Time.deltaTime);
            if (Vector3.Distance(transform.position, waypoints[next].position) == 0)
                next++;
        }

        // Stops for that many seconds; 0 stops it until it is started again.
        public void Pause(float seconds)
        {
            paused = true;
            if (seconds > 0)
                Invoke("Resume", seconds);
        }

        void Resume()
        {
            paused = false;
        }
    }
}
