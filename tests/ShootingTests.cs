using UnityEngine;
using Xunit;

public class ShootingTests
{
    [Fact]
    public void A_bullet_at_an_enemys_head_kills_it_sets_the_headshot_and_counts_the_kill()
    {
        Play.Level(4);
        GameObject enemy = GameObject.Find("Enemy0");
        Play.Shoot("Enemy0/Head");
        PlayerLoop.Run(20);
        Assert.Equal(0, enemy.GetComponent<DamageManager>().HP);
        Assert.True(GameManager.instance.HitHeaddd);
        Assert.Equal(1, EnemyManager.inst.counter);
    }
}
