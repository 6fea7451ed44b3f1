/*
 * Walks the object straight to MTV with the "Run" animation after MvMent is called and stops
 * within Distance of it; when GameManager reports level 3, that arrival fails the level.
 */
using UnityEngine;

public class Prisinor_Movement : MonoBehaviour
{
    public static Prisinor_Movement _insta;
    bool MoveToWards;
    Animator ani;

    public Transform MTV;
    public int Distance;
    public float Speed;

    void Start()
    {
        // Assigned in Start, so the static reference stays null until the first instance's Start
        // has run.
        if (!_insta)
        {
            _insta = this;
        }
        ani = GetComponent<Animator>();
    }

    void Update()
    {
        if (MoveToWards)
        {
            transform.position = Vector3.MoveTowards(transform.position, MTV.position, Time.deltaTime * Speed);
            transform.LookAt(MTV);
            ani.SetBool("Run", true);
            if (Vector3.Distance(transform.position, MTV.position) <= Distance)
            {
                MoveToWards = false;
                ani.SetBool("Run", false);
                if (GameManager.instance.Levelno == 3)
                {
                    GameManager.instance.LevelFailed();
                }
            }
        }


    }

    public void MvMent()
    {
        MoveToWards = true;
    }
}
