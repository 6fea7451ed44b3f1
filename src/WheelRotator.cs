using UnityEngine;

public class WheelRotator : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 20 degrees about local X every frame, with no time scaling applied.
        gameObject.transform.Rotate(20, 0, 0);
    }
}
