using UnityEngine;

public class DamageManager : MonoBehaviour
{
    public int HP = 100;

    /// <summary>
    /// The hit that first brings HP to 0 kills: a barrel first knocks down the enemies it lists in
    /// Eenmy, then Dead runs. Later hits do nothing.
    /// </summary>
    public void ApplyDamage(int damage, Vector3 force, GameObject attacker, float distance, string suffix)
    {
        if (HP <= 0)
        {
            return;
        }
        HP -= damage;
        if (HP <= 0)
        {
            EnemyAi ai = GetComponent<EnemyAi>();
            if (ai.Eenmy.Length > 0)
            {
                ai.KillBarralEnmy();
            }
            ai.Dead();
        }
    }
}
