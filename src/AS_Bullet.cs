using UnityEngine;

/// <summary>
/// Flies along its forward, casting a ray over each frame's step. A hit on an AS_BulletHiter hands
/// the hit to it; the flight ends at the hit, the bullet camera moves back and the bullet goes a
/// second later.
/// </summary>
public class AS_Bullet : MonoBehaviour
{
    public Vector3 pointShoot;
    public int Damage = 100;
    public float HitForce = 100;
    public float Speed = 50;
    // A bullet that hits nothing is removed after this many seconds.
    public float LifeTime = 5;

    void Start()
    {
        pointShoot = transform.position;
        Destroy(gameObject, LifeTime);
    }

    void Update()
    {
        float step = Speed * Time.deltaTime;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, step))
        {
            AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter>();
            if (hiter)
            {
                hiter.OnHit(hit, this);
            }
            else
            {
                EndFlight(hit.point);
            }
        }
        else
        {
            transform.position = transform.position + transform.forward * step;
        }
    }

    public void EndFlight(Vector3 point)
    {
        transform.position = point;
        enabled = false;
        Bullet_Camera_Script cam = GetComponent<Bullet_Camera_Script>();
        if (cam)
        {
            cam.Move_Back();
        }
        Destroy(gameObject, 1);
    }

    // After the slow motion the bullet finishes its flight five times faster.
    public void Increase_Speed_Now()
    {
        Speed = Speed * 5;
    }
}
