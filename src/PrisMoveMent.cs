/*
 * Moves the object through the MTV waypoints in order while PMvMent has enabled it, playing the
 * "Run" animation; at the last one it sets GameManager's ContinueScene and removes itself.
 * SPMvMent pauses without resetting count, so a later PMvMent resumes at the same waypoint.
 */
using UnityEngine;

public class PrisMoveMent : MonoBehaviour
{
    public static PrisMoveMent inst;
    bool PrisMove;
    public Transform[] MTV;
    public int Distance;
    public float Speed;
    public int count;
    Animator ani;
    void Awake()
    {
        if (!inst)
        {
            inst = this;
        }
    }
    void Start()
    {
        ani = GetComponent<Animator>();

    }

    void Update()
    {
        if (PrisMove)
        {
            transform.position = Vector3.MoveTowards(transform.position, MTV[count].position, Time.deltaTime * Speed);
            transform.LookAt(MTV[count]);
            ani.SetBool("Run", true);
            // Within Distance of the current point, count moves on; with three points, being
            // within Distance of MTV[2] takes the ending branch instead.
            if ((Vector3.Distance(transform.position, MTV[count].position) <= Distance) && count < MTV.Length - 1)
            {
                count++;
            }
            else if ((Vector3.Distance(transform.position, MTV[count].position) <= Distance) && count == MTV.Length - 1)
            {
                PrisMove = false;
                GameManager.instance.ContinueScene = true;
                ani.SetBool("Run", false);
                DestroyImmediate(gameObject);
            }
        }
    }

    public void PMvMent()
    {
        PrisMove = true;
    }

    public void SPMvMent()
    {
        PrisMove = false;
    }
}
