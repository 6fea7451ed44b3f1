using UnityEngine;

public class JustCheking : MonoBehaviour
{
    public static JustCheking inster;
    public LayerMask layerMask;
    public bool fk;
    // Start is called before the first frame update
    void Start()
    {
        // Assigned in Start, so it stays null until the first instance's Start has run.
        if (!inster) inster = this;

    }
    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, Mathf.Infinity, layerMask))
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * hit.distance, Color.red);
            Debug.Log("Did Hit");
            fk = true;

        }
        else
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * 10000, Color.white);
            // fk only reflects the current frame's raycast result.
            fk = false;
        }

    }
}
