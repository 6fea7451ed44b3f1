using UnityEngine;
using UnityEngine.Events;

public class GunHanddle : MonoBehaviour
{
    public static GunHanddle instance;
    public GameObject Bullet;
    // Every enemy listens for the shot, so each shot alerts them all.
    public UnityEvent ShootingEvent = new UnityEvent();

    void Awake()
    {
        if (!instance)
        {
            instance = this;
        }
    }

    /// <summary>
    /// The fire button: one bullet leaves the gun along its forward, then the shot is heard.
    /// </summary>
    public void Shoot()
    {
        GameObject bullet = Instantiate(Bullet, transform.position, transform.rotation);
        bullet.SetActive(true);
        ShootingEvent.Invoke();
    }
}
