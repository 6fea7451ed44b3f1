using UnityEngine;

public class GunRotate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The gun turns 0.5 degrees per frame, so the speed depends on frame rate.
        gameObject.transform.Rotate(0, 0.5f, 0);
    }
}
