/*
 * Moves an enemy along the MTV waypoints in one of four modes, started by MvMent, MvMent2, MvMent3
 * or MvMent4, which differ in animation and in what arrival does. All modes share count, so
 * switching modes continues from the current waypoint rather than the first. Reaching the last
 * point fails the level through GameManager, except that the walk and run modes on level 19 set
 * SceneHeli1 and remove the enemy instead.
 */
using UnityEngine;

public class WayPoint_Script : MonoBehaviour
{
    public static WayPoint_Script inst;
    bool MoveToWards,MoveToWards1,MoveToWards2,MoveToWards3;
    Animator ani;

    public Transform WayyPPoint;
    public Transform[] MTV;
    public int Distance;
    public float Speed;
    public int count;
    public int LN;
    void Start () {
        ani = GetComponent<Animator>();
       // Reads the level chosen in the menu, which survives the scene load because the field is
       // static.
       LN= MenuManager.Level_num;
        if (!inst)
        {
            inst = this;
        }
    }
	
	
	void Update () {
        // Each flag is checked on its own, so two active modes both move the object in one frame,
        // each by Speed times the frame time.
        if (MoveToWards)
        {
            transform.position = Vector3.MoveTowards(transform.position, MTV[count].position, Time.deltaTime * Speed);
            transform.LookAt(MTV[count]);
            ani.SetBool("Walk", true);
            // A point counts as reached within Distance; with three points count goes 0, 1, 2, and
            // reaching MTV[2] runs the arrival branch.
            if ((Vector3.Distance(transform.position, MTV[count].position) <= Distance) && count<MTV.Length-1)
            {
                count++;
            }
            else if((Vector3.Distance(transform.position, MTV[count].position) <= Distance) && count == MTV.Length - 1)
            {
              
                MoveToWards = false;
                ani.SetBool("Walk", false);
                // Only level 19 sets SceneHeli1 and removes the enemy here; every other level
                // fails.
                if (GameManager.instance.Levelno == 19)
                {
                    GameManager.instance.SceneHeli1 = true;
                    DestroyImmediate(gameObject);
                }
                else
                {
                    GameManager.instance.LevelFailed();
                }

            }
        }
        // This mode never touches the animator, so the object keeps whatever animation state it
        // already had.
        if (MoveToWards1)
        {
            transform.position = Vector3.MoveTowards(transform.position, MTV[count].position, Time.deltaTime * Speed);
            transform.LookAt(MTV[count]);
           
            if ((Vector3.Distance(transform.position, MTV[count].position) <= Distance) && count < MTV.Length - 1)
            {
                count++;
            }
            else if ((Vector3.Distance(transform.position, MTV[count].position) <= Distance) && count == MTV.Length - 1)
            {
                MoveToWards1 = false;
                GameManager.instance.LevelFailed();
            }
        }
        // Ends like the first mode, but drives the "Run" animation instead of "Walk".
        if (MoveToWards2)
        {
            transform.position = Vector3.MoveTowards(transform.position, MTV[count].position, Time.deltaTime * Speed);
            transform.LookAt(MTV[count]);
            ani.SetBool("Run", true);
            if ((Vector3.Distance(transform.position, MTV[count].position) <= Distance) && count < MTV.Length - 1)
            {
                count++;
            }
            else if((Vector3.Distance(transform.position, MTV[count].position) <= Distance) && count == MTV.Length - 1)
            {
                MoveToWards2 = false;
                ani.SetBool("Run", false);
                if (GameManager.instance.Levelno == 19)
                {
                    GameManager.instance.SceneHeli1 = true;
                    DestroyImmediate(gameObject);
                }
                else
                {
                    GameManager.instance.LevelFailed();
                }
            }


        }
        // Walks like the first mode, but arrival always fails the level, with no level 19 case.
        if (MoveToWards3)
        {
            transform.position = Vector3.MoveTowards(transform.position, MTV[count].position, Time.deltaTime * Speed);
            transform.LookAt(MTV[count]);
            ani.SetBool("Walk", true);
            if ((Vector3.Distance(transform.position, MTV[count].position) <= Distance) && count < MTV.Length - 1)
            {
                count++;
            }
            else if ((Vector3.Distance(transform.position, MTV[count].position) <= Distance) && count == MTV.Length - 1)
            {
                MoveToWards3 = false;
                GameManager.instance.LevelFailed();
            }
        }
    }

    public void MvMent()
    {
        MoveToWards = true;
    }

    public void MvMent2()
    {
        MoveToWards1 = true;
    }

    public void MvMent3()
    {
        MoveToWards2 = true;
    }

    /// <summary>
    /// Stops every mode but keeps count, so a later start resumes at the same waypoint. A walking
    /// or running mode clears its animator flag, as arrival does.
    /// </summary>
    public void EnemyPause()
    {
        if (MoveToWards || MoveToWards3)
            ani.SetBool("Walk", false);
        if (MoveToWards2)
            ani.SetBool("Run", false);
        MoveToWards = false;
        MoveToWards1 = false;
        MoveToWards2 =false;
        MoveToWards3 = false;
    }
    public void MvMent4()
    {
        MoveToWards3 = true;
    }



}
