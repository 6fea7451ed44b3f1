/*
 * Reacts to shots and hits for one character in the scene. Each shot event calls Alert, which
 * after alertTime marks it alert and starts a kill check on EnemyManager. Alert characters that
 * are neither Bird nor Loin then flee across the navmesh. Dead halts the level's movement script,
 * then reports a kill for Enemy-tagged objects or schedules level failure for anything else.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using SWS;

public class EnemyAi : MonoBehaviour
{
    private Animator anim;

    public RuntimeAnimatorController Obj;
    public GameObject[] Eenmy;
    bool IsAlert;
    bool die;
    bool BarrelBlown;
    public bool Bird;
    public bool Loin;
    bool RightHit;
    bool WrongHit;
    bool MissHit;
    public Transform MoveTo;
    public float speed;
    public float fallingSpeed;
    private Transform player;
    private NavMeshAgent myNMagent;
    private float nextTurnTime;
    public float Distance;
    private Transform startTransform;
    public float multiplyBy;
    public float alertTime;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        // Each shot fired through GunHanddle calls Alert on this character.
        GunHanddle.instance.ShootingEvent.AddListener(Alert);
        myNMagent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (IsAlert && !Bird && !Loin)
        {
            // RunFrom sets nextTurnTime to the current time, so this passes again on the next
            // frame and a new flee target is picked every frame.
            if (Time.time > nextTurnTime)
            {
                RunFrom();
            }
        }
    }

    public void Dead()
    {
        // die is set only at the end, and it keeps a second hit from counting another kill or
        // pausing movers again.
        if (!die)
        {
            CancelInvoke("dead");
            IsAlert = false;
            // On level 17, after KillBarralEnmy has set BarrelBlown, this sets ba, which makes each
            // later kill count four.
            if (GameManager.instance.Levelno == 17 && BarrelBlown)
            {
                EnemyManager.inst.ba = true;
            }
            if (GameManager.instance.Levelno == 17 && !BarrelBlown)
            {
            }

            //for pause level
            if (GameManager.instance.Levelno == 7 || GameManager.instance.Levelno == 6 || GameManager.instance.Levelno == 8 || GameManager.instance.Levelno == 9 || GameManager.instance.Levelno == 10 || GameManager.instance.Levelno == 22 || GameManager.instance.Levelno == 28 || GameManager.instance.Levelno == 27 || GameManager.instance.Levelno == 26)
            {
                // Each listed level stops its waypoint walker: level 6 finds it on a parent, the
                // others on this object, and D06 on level 22 is left moving.
                if (GameManager.instance.Levelno == 6 && gameObject.CompareTag("Enemy"))
                {
                    GetComponentInParent<WayPoint_Script>().EnemyPause();
                }



                else if (GameManager.instance.Levelno == 22 && gameObject.name != "D06")
                {
                    GetComponent<WayPoint_Script>().EnemyPause();
                }

                else if (GameManager.instance.Levelno == 22 && gameObject.name == "D06")
                {
                }
                else if (gameObject.CompareTag("Enemy"))
                {
                    GetComponent<WayPoint_Script>().EnemyPause();
                }
            }
            else if (GameManager.instance.Levelno == 2 || GameManager.instance.Levelno == 0 || GameManager.instance.Levelno == 21 || GameManager.instance.Levelno == 25)
            {
                // These levels move characters along splines, so pausing the splineMove found on
                // this object or a parent stops the body.
                GetComponentInParent<splineMove>().Pause(0);
            }
            else if (GameManager.instance.Levelno == 3)
            {
                if (gameObject.CompareTag("Enemy"))
                {
                    GetComponentInParent<Prisinor_Movement>().enabled = false;
                }
            }
            else if (GameManager.instance.Levelno == 11)
            {
                if (gameObject.CompareTag("Enemy"))
                {
                    GetComponentInParent<BombBlast>().enabled = false;
                }
            }
            else if (GameManager.instance.Levelno == 20)
            {
                if (gameObject.CompareTag("Enemy"))
                {
                    GetComponentInParent<BombBlast>().enabled = false;
                }
            }

            else if (GameManager.instance.Levelno == 19)
            {
                GetComponentInParent<HeliMovement>().enabled = false;
            }

            else if (GameManager.instance.Levelno == 29)
            {
                GetComponentInParent<HeliMovement>().enabled = false;
            }

            // Only Enemy-tagged objects count toward the goal; hitting anything else fails the
            // level after three seconds and removes the object after four.
            if (gameObject.CompareTag("Enemy"))
            {
                EnemyManager.inst.EnemyKillCallBack();
            }
            else
            {
                Destroy(gameObject, 4f);
                StartCoroutine(Levelfails());
                WrongHit = true;
            }
            Invoke("FalseDead", 0.2f);
            die = true;

        }
    }
    public void FalseDead()
    {
        CancelInvoke("FalseDead");

        if (GameManager.instance.Levelno != 7)
        {
        }
    }

    public void Alert()
    {
        if (Loin)
        {
            return;
        }

        if (Bird)
        {
        }
        else
        {
            // The Player object is looked up by name when the shot is heard; Bird characters skip
            // it.
            player = GameObject.Find("Player").transform;
        }

        StartCoroutine(OnAlertBehavoir());
    }


    /// <summary>
    /// Each shot heard starts another of these, so several CheckKills runs can overlap; a death
    /// during the wait skips the check.
    /// </summary>
    IEnumerator OnAlertBehavoir()
    {
        yield return new WaitForSeconds(alertTime);

        if (!die)
        {
            IsAlert = true;
            if (GameManager.instance.Levelno == 0 || GameManager.instance.Levelno == 19 || GameManager.instance.Levelno == 17)
            {
            }
            StartCoroutine(EnemyManager.inst.CheckKills());

        }

        yield return null;
    }

    IEnumerator Levelfailedattack()
    {
        anim.SetBool("Attack", true);
        yield return new WaitForSeconds(3);
        GameManager.instance.LevelFailed();
        yield return null;
    }

    IEnumerator Levelfails()
    {
        yield return new WaitForSeconds(3);
        GameManager.instance.LevelFailed();
        yield return null;
    }

    /// <summary>
    /// Aims multiplyBy units straight ahead and snaps that to the nearest Walkable navmesh point
    /// within 5 units; with multiplyBy 10 at the origin facing +z, it asks for (0,0,10).
    /// </summary>
    public void RunFrom()
    {
        anim.SetBool("Run", true);
        startTransform = transform;
        Vector3 runTo = transform.position + transform.forward * multiplyBy;
        NavMeshHit hit;
        NavMesh.SamplePosition(runTo, out hit, 5, 1 << NavMesh.GetNavMeshLayerFromName("Walkable"));
        nextTurnTime = Time.time;
        transform.position = startTransform.position;
        nextTurnTime = Time.time;
        transform.rotation = startTransform.rotation;
        myNMagent.SetDestination(hit.position);
    }


    /// <summary>
    /// Each listed enemy's controller is replaced by Obj first, so the Die flag is set on the new
    /// controller.
    /// </summary>
    public void KillBarralEnmy()
    {
        BarrelBlown = true;
        foreach (GameObject enemy in Eenmy)
        {
            enemy.GetComponent<Animator>().runtimeAnimatorController = Obj;
            enemy.GetComponent<Animator>().SetBool("Die", true);
        }

    }
}
