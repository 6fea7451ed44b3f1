/*
 * Plays whole levels on simulated time and checks kills, counters, rewards, failure timers and
 * slow-motion effects through game objects and PlayerPrefs. Play.Until waits where timing depends
 * on bullet flight. PlayerLoop.Run brackets a known delay 0.1 s on either side, as 2.9 then 0.2
 * for a 3 s delay. Each Play.Level call wipes prefs and reloads, but a Restart keeps them.
 */
using UnityEngine;
using Xunit;

public class ShootingTests
{
    [Fact]
    public void Shots_alert_the_enemies_head_shots_kill_and_reaching_KillCount_completes_the_level_with_its_reward()
    {
        GameManager game = Play.Level(4);
        // References are taken before any kill, while all three can still be found by name.
        GameObject[] enemies = { GameObject.Find("Enemy0"), GameObject.Find("Enemy1"), GameObject.Find("Enemy2") };
        Play.Shoot("Enemy0/Head");
        Play.Shoot("Enemy2/Head");
        // After 20 s both head shots have killed and counted. The untouched Enemy1, alerted by the
        // shots, runs and passes z 60.
        PlayerLoop.Run(20);
        Assert.Equal(0, enemies[0].GetComponent<DamageManager>().HP);
        Assert.Equal(0, enemies[2].GetComponent<DamageManager>().HP);
        Assert.True(game.HitHeaddd);
        Assert.Equal(2, EnemyManager.inst.counter);
        Assert.True(enemies[1].GetComponent<Animator>().GetBool("Run"));
        Assert.True(enemies[1].transform.position.z > 60);

        Play.Shoot("Enemy1/Head");
        // Completion comes 3 s after the counter reaches 3: not yet at 2.9 s, shown by 3.1 s.
        Play.Until(() => EnemyManager.inst.counter == 3);
        PlayerLoop.Run(2.9f);
        Assert.False(game.isComp);
        PlayerLoop.Run(0.2f);
        Assert.True(game.LevelComp.activeSelf);
        // Target shows 3 kills, the head bonus is 120 and the reward 420, so the total is 540 =
        // 420 + 120, credited to Coins from 0. LevelsUnlocked goes from 4 to 5.
        Assert.Equal(new[] { "3", "120", "420", "540" }, new[] { game.TarText.text, game.HeadText.text, game.RewardText.text, game.TotalText.text });
        Assert.Equal(540, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(5, PlayerPrefs.GetInt("LevelsUnlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("UPgrade"));

        // Restart reloads level 4 without wiping prefs. A second win adds another 540 to make
        // 1080, leaves LevelsUnlocked at 5 and leaves UPgrade at 0.
        game.GameManagerUIFunc("Restart");
        Play.Loaded();
        game = GameManager.instance;
        game.GameManagerUIFunc("OK");
        Play.Shoot("Enemy0/Head");
        Play.Shoot("Enemy1/Head");
        Play.Shoot("Enemy2/Head");
        Play.Until(() => game.isComp);
        Assert.Equal(0, PlayerPrefs.GetInt("UPgrade"));
        Assert.Equal(5, PlayerPrefs.GetInt("LevelsUnlocked"));
        Assert.Equal(1080, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void A_civilian_hit_or_no_kill_within_FirstCheck_fails_the_level_and_a_barrels_kill_counts_four()
    {
        GameManager game = Play.Level(5);
        // A civilian kill leaves the counter at 0 and fails the level 3 s after the civilian dies.
        Play.Shoot("Civilian/Head");
        Play.Until(() => GameObject.Find("Civilian").GetComponent<DamageManager>().HP <= 0);
        PlayerLoop.Run(2.9f);
        Assert.False(game.isFail);
        PlayerLoop.Run(0.2f);
        Assert.True(game.isFail);
        Assert.Equal(0, EnemyManager.inst.counter);

        game = Play.Level(17);
        // A shot at level geometry kills nothing. The level then fails about 24 s later.
        Play.Shoot("Level17");
        PlayerLoop.Run(23.9f);
        Assert.False(game.isFail);
        PlayerLoop.Run(0.2f);
        Assert.True(game.isFail);

        game = Play.Level(17);
        // One barrel shot adds 4 to the counter, sets ba and kills Enemy1 with the Blown
        // controller. Completion follows 3 s later.
        Play.Shoot("Barrel");
        Play.Until(() => EnemyManager.inst.ba);
        Assert.Equal(4, EnemyManager.inst.counter);
        Assert.True(GameObject.Find("Enemy1").GetComponent<Animator>().GetBool("Die"));
        Assert.Equal("Blown", GameObject.Find("Enemy1").GetComponent<Animator>().runtimeAnimatorController.name);
        PlayerLoop.Run(3.1f);
        Assert.True(game.isComp);
    }

    [Fact]
    public void A_shot_aimed_at_an_enemy_slows_time_and_flips_the_zoom_until_the_slow_motion_ends_and_moves_back_after_the_hit()
    {
        Play.Level(24);
        // The zoom state before the shot, to check that the shot flips it.
        bool zoom = FPSInputController.zoo;
        Play.Shoot("Enemy0/Head");
        PlayerLoop.Frame();
        Bullet_Camera_Script bullet = Object.FindObjectsOfType<Bullet_Camera_Script>()[0];
        // One frame after firing at an enemy, time runs at 0.02 and the zoom is flipped. P3 stays
        // off Destination after normal speed returns and matches it only once the enemy's HP
        // reaches 0.
        Assert.Equal(0.02f, Time.timeScale);
        Assert.Equal(!zoom, FPSInputController.zoo);
        Play.Until(() => Time.timeScale == 1);
        Assert.NotEqual(bullet.P3, bullet.Destination);
        Play.Until(() => GameObject.Find("Enemy0").GetComponent<DamageManager>().HP <= 0);
        Assert.Equal(bullet.P3, bullet.Destination);

        zoom = FPSInputController.zoo;
        // A shot at level geometry neither slows time nor changes the zoom.
        Play.Shoot("Level24");
        PlayerLoop.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(zoom, FPSInputController.zoo);
    }

    [Fact]
    public void Escaping_walkers_bombers_and_vehicles_fail_the_level_and_a_kill_pauses_its_walker()
    {
        // On level 8, Enemy0's z stays frozen from its death until the level fails from another
        // escape, when Enemy1's waypoint count is 1.
        GameManager game = Play.Level(8);
        Play.Shoot("Enemy0/Head");
        Play.Until(() => GameObject.Find("Enemy0").GetComponent<DamageManager>().HP <= 0);
        float z = GameObject.Find("Enemy0").transform.position.z;
        Play.Until(() => game.isFail);
        Assert.Equal(z, GameObject.Find("Enemy0").transform.position.z);
        Assert.Equal(1, GameObject.Find("Enemy1").GetComponent<WayPoint_Script>().count);

        game = Play.Level(11);
        // On level 11, failure comes 4 s after the bomber's explosion object activates.
        GameObject blast = game.En11.GetComponent<BombBlast>().Exp;
        Play.Until(() => blast.activeSelf);
        PlayerLoop.Run(3.9f);
        Assert.False(game.isFail);
        PlayerLoop.Run(0.2f);
        Assert.True(game.isFail);

        // On level 2 no shot is fired, and by the time the level fails Bike1 is past z 98.
        game = Play.Level(2);
        Play.Until(() => game.isFail);
        Assert.True(game.Bike1.transform.position.z > 98);
    }
}
