/*
 * Moves the object through the MTV waypoints once MvMent is called, or straight to MvTo once
 * MvMent1 is called, with Update doing the movement each frame. Along the waypoint path, each
 * arrival within Distance raises Speed and advances count; the final waypoint pauses the audio and
 * calls GameManager.instance.LevelFailed. The MvTo move sets GameManager.instance.StopHeli on
 * arrival. The two flags are independent, so both moves can run in the same frame.
 */
using UnityEngine;

public class HeliMovement : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the first instance only; later instances leave it unchanged.
    /// </summary>
    public static HeliMovement _inst;
    private bool HeliMove;
    private bool FaceWaypoint;
    private bool HeliMove1;
    public Transform[] MTV;
    public Transform MvTo;
    public int Distance;
    public float Speed;
    public int count;

    AudioSource audiosource;

    private void Awake()
    {
        if (!_inst) _inst = this;
    }
    void Start()
    {
        audiosource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (HeliMove == true)
        {
            transform.position = Vector3.MoveTowards(transform.position, MTV[count].transform.position, Time.deltaTime * Speed);
            if (FaceWaypoint == true)
            {
                transform.LookAt(MTV[count]);
            }

            // Advances only before the last index; with four waypoints, count stops at 3.
            if (Vector3.Distance(transform.position, MTV[count].transform.position) <= Distance && count < MTV.Length - 1)
            {

                // Speed 10 becomes 14 by the time count reaches 2.
                Speed = Speed + 2;
                count = count + 1;
                if (count == 2)
                {
                    // Once set, it is never cleared here.
                    FaceWaypoint = true;
                }
            }
            else if (Vector3.Distance(transform.position, MTV[count].transform.position) <= Distance && count == (MTV.Length - 1))
            {
                audiosource.Pause();

                // Clearing the flag keeps LevelFailed from being called again on later frames.
                HeliMove = false;
                GameManager.instance.LevelFailed();
            }
        }
        if (HeliMove1 == true)
        {
            transform.position = Vector3.MoveTowards(transform.position, MvTo.transform.position, Time.deltaTime * Speed);
            if (Vector3.Distance(transform.position, MvTo.transform.position) <= Distance)
            {
                // Clearing the flag on arrival means StopHeli is set only once.
                HeliMove1 = false;
                GameManager.instance.StopHeli = true;
            }

        }
    }
    public void MvMent()
    {
        HeliMove = true;
    }
    public void MvMent1()
    {
        HeliMove1 = true;
    }
}
