/*
 * Turns a bullet hit on this body part into damage on a DamageManager, flags hits on an object
 * named Head, and plays hit audio.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Body : AS_BulletHiter {
	public DamageManager damageManage;
	public Transform MainBody;
	public float DamageMult=1;
	void Start(){
		// Looks up damageManage only when it is unset; if it is still missing, hits skip damage
		// but still play audio.
		if(damageManage==null && MainBody){
			damageManage = MainBody.GetComponentInChildren<DamageManager>();
		}
	}
	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
    {
        float CurrentDist = Vector3.Distance(bullet.pointShoot, hit.point);
        if (damageManage)
        {
            // The cast truncates, so Damage 35 with DamageMult 1.5 gives 52.
            int d = (int)(bullet.Damage * DamageMult);
            damageManage.ApplyDamage(d, bullet.transform.forward * bullet.HitForce, this.gameObject, CurrentDist, Suffix);

        }
        if (this.gameObject.name == "Head")
        {
            GameManager.instance.HitHeaddd = true;
        }

        AddAudio(hit.point);
        base.OnHit (hit, bullet);
	}
}
