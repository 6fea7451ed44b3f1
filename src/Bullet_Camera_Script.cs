/*
 * Moves the Cam object to P1, then P2, then holds it while the bullet flies, speeding the bullet
 * up afterward; Move_Back eases Cam to P3. When JustCheking.inster.fk is set, time is slowed to
 * 0.02 until Final restores it. The zoom GUI flag is raised for this object's lifetime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bullet_Camera_Script : MonoBehaviour
{

    public GameObject Destination;
    public GameObject Bullet;
    public GameObject Cam;
    public GameObject P1;
    public GameObject P2;
    public GameObject P3;
    public GameObject After_Effect;
    public float T;
    public bool Size_Chk;
    public bool Final_Chk;
    public GameObject[] Images;
    int i;


    public void Awake()
    {
        FPSInputController.isZoomGui = true;

    }

    // Start is called before the first frame update
    void Start()
    {
        if (JustCheking.inster.fk)
        {
            Time.timeScale = 0.02f;
            // Keeps physics steps in line with slowed time: 0.02 × 0.02 gives 0.0004 seconds.
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            Debug.Log(Time.fixedDeltaTime + "yguygjihbvk");
            T = 5f;
            Destination = P1;

            GunMecanim._inst.Zoominupd();
            Cam.SetActive(true);
            After_Effect.SetActive(true);
            GetComponent<MeshRenderer>().enabled = false;
            StartCoroutine(Second_Move());
        }

        else
        {
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.04f;
            T = 5f;
            Destination = P1;
 
            After_Effect.SetActive(true);
            GetComponent<MeshRenderer>().enabled = false;
            StartCoroutine(Second_Move());
        }
    }

    IEnumerator Second_Move()
    {
        // WaitForSeconds uses scaled time, so at a 0.02 scale this lasts about ten real seconds.
        yield return new WaitForSeconds(0.2f);
        After_Effect.SetActive(false);
        Destination = P2;
        // The lerp factor is T × Time.deltaTime, so a larger T closes more of the gap to P2 per
        // frame.
        T = 50f;
        StartCoroutine(Third_Move());
    }

    IEnumerator Third_Move()
    {
        yield return new WaitForSeconds(0.15f);
        After_Effect.SetActive(false);
        T = 1f;
        // Size_Chk stops Update from moving the camera, freezing it in place.
        Size_Chk = true;
        StartCoroutine(Final());
        yield return new WaitForSeconds(0.15f);
        gameObject.GetComponent<AS_Bullet>().Increase_Speed_Now();
        StopCoroutine(Third_Move());
    }

    IEnumerator Final()
    {
        // Realtime wait, so it ends after half a real second even while time is slowed.
        yield return new WaitForSecondsRealtime(0.5f);
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.1f;
    }

    public void Move_Back()
    {
        Destination = P3;
        // Stops the move chain so no pending step replaces P3 or changes the time scale.
        StopAllCoroutines();
        GameObject canvas = GameObject.FindGameObjectWithTag("Bullet_Canvas");
        if (canvas)
        {
            canvas.SetActive(false);
        }
        T = 3f;
        // Clearing Size_Chk lets Update ease the camera toward P3 again.
        Size_Chk = false;
    }


    // Update is called once per frame
    void Update()
    {
        if (!Final_Chk)
        {
            if (!Size_Chk)
            {
                Cam.transform.position = Vector3.Lerp(Cam.transform.position, Destination.transform.position, T * Time.deltaTime);
                Cam.transform.rotation = Quaternion.Lerp(Cam.transform.rotation, Destination.transform.rotation, T * Time.deltaTime);
            }
        }
    }

    void OnDestroy()
    {
        FPSInputController.isZoomGui = false;
    }
}
