/*
 * Walks the object to WayP with the "Walk" animation, starting one second after Start through the
 * MvMent coroutine, and stops once it is within Distance of it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WayyyPoint : MonoBehaviour {

    /// <summary>
    /// Public, so setting it in the Inspector starts the walk at once, without the one-second wait.
    /// </summary>
    public bool WayPoint;
    Animator ani;

    public Transform WayP;
    public int Distance;
    public float Speed;
    void Start()
    {
        ani = GetComponent<Animator>();
        StartCoroutine(MvMent());
    }


    void Update()
    {
        if (WayPoint)
        {
            transform.position = Vector3.MoveTowards(transform.position, WayP.position, Time.deltaTime * Speed);
            transform.LookAt(WayP);
            ani.SetBool("Walk", true);
            if (Vector3.Distance(transform.position, WayP.position) <= Distance)
            {
                WayPoint = false;
                ani.SetBool("Walk", false);
            }
        }
    }

    public IEnumerator MvMent()
    {
        yield return new WaitForSeconds(1f);
        WayPoint = true;
    }
}
