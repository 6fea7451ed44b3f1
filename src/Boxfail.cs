using UnityEngine;

public class Boxfail : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("P1");
        // Any collider tagged CarEnd entering this trigger fails the level. A trigger collider and
        // a Rigidbody on one side are needed for the event.
        if (other.gameObject.CompareTag("CarEnd"))
        {
            Debug.Log("P1");
            GameManager.instance.LevelFailed();
        }
    }
}
