using UnityEngine;

public class CarFail : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Each entry into a CarEnd trigger calls LevelFailed again.
        if (other.gameObject.CompareTag("CarEnd"))
        {

            GameManager.instance.LevelFailed();
        }
    }
}
