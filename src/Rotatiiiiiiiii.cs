using UnityEngine;

public class Rotatiiiiiiiii : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 50 degrees about local Y every frame until GameManager.helioff is set, so the rate
		// follows the frame rate.
		if (!GameManager.instance.helioff)
		{
			gameObject.transform.Rotate(0, 50, 0);
		}
	}
}
