using UnityEngine;

public class EnemyAdvanced : MonoBehaviour
{
    // How far this enemy sees the player. EnemyManager widens it on level 17 once Fire11 is set.
    public float DetectDistance;
}
