/*
 * Walks this character along the MoveTo waypoints in order once MvMent is called, then sets off a
 * blast, kills five people and fails the level. Each frame Update steps toward the current
 * waypoint and advances count when within distance; at the last waypoint it stops running and
 * starts LevelEnd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BombBlast : MonoBehaviour
{


    bool MoveTowards;

    Animator ani;

    public Transform[] MoveTo;
    public int distance;

    public int count;

    public float speed;


    public GameObject Exp;

    public GameObject[] People;

    void Start()
    {

        ani = GetComponent<Animator>();
        count = 0;
    }

    // Update is called once per frame
    void Update()
    {


        if (MoveTowards)
        {
            transform.position = Vector3.MoveTowards(transform.position, MoveTo[count].position, Time.deltaTime * speed);
            transform.LookAt(MoveTo[count]);
            ani.SetBool("Run", true);
            // count stops at the last index, so MoveTo[count] stays in range; with distance 0 the
            // point must be reached exactly.
            if (Vector3.Distance(transform.position, MoveTo[count].position) <= distance && count < MoveTo.Length - 1)
            {
                count++;
            }
            else if (Vector3.Distance(transform.position, MoveTo[count].position) <= distance && count == MoveTo.Length - 1)
            {
                MoveTowards = false;
                ani.SetBool("Run", false);

                // MoveTowards is cleared first so this coroutine is started only once.
                StartCoroutine(LevelEnd());
            }
        }
    }
    public void MvMent()
    {
        MoveTowards = true;
    }

    IEnumerator LevelEnd()
    {
        Exp.SetActive(true);
        ani.SetBool("Die", true);

        // People must hold at least five entries.
        People[0].GetComponent<Animator>().SetBool("Die", true);
        People[1].GetComponent<Animator>().SetBool("Die", true);
        People[2].GetComponent<Animator>().SetBool("Die", true);
        People[3].GetComponent<Animator>().SetBool("Die", true);
        People[4].GetComponent<Animator>().SetBool("Die", true);



        // Hides the first child after two seconds, then fails the level two seconds later.
        yield return new WaitForSeconds(2);
        transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(2);
        GameManager.instance.LevelFailed();
        yield return null;
    }



}
