/*
 * Receives bullet hits: by default OnHit only ends the flight at the hit point, and AddAudio plays
 * HitSound, when set, from the given point.
 */
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour
{
    // The body part this collider stands for.
    public string Suffix;
    public AudioSource HitSound;

    public void AddAudio(Vector3 point)
    {
        if (HitSound)
        {
            HitSound.transform.position = point;
            HitSound.Play();
        }
    }

    public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        bullet.EndFlight(hit.point);
    }
}
