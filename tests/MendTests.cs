using UnityEngine;
using Xunit;

public class MendTests
{
    [Fact]
    public void A_level_that_failed_then_completes_leaves_LevelsUnlocked_as_it_was()
    {
        // Level 24: one enemy, ten seconds. The kill lands at about 8.6 s, the timer fails the
        // level at 10 s, and EnemyManager's completion arrives 3 s after the kill.
        Play.Level(24);
        PlayerLoop.Run(8);
        Play.Shoot("Enemy0/Head");
        PlayerLoop.Run(25);
        Assert.Equal(1, EnemyManager.inst.counter);
        Assert.True(GameManager.instance.isFail);
        Assert.False(GameManager.instance.isComp);
        Assert.Equal(24, PlayerPrefs.GetInt("LevelsUnlocked"));
    }

    [Fact]
    public void Music_paused_and_resumed_goes_on_from_its_place()
    {
        // Level 1's jail break starts the cut-scene music at 1 s.
        Play.Level(1);
        PlayerLoop.Run(3);
        AudioSource music = AudioManagerBG.instance1234.GetComponent<AudioSource>();
        float place = music.time;
        Assert.True(place > 1);
        AudioManagerBG.instance1234.OnPause();
        PlayerLoop.Run(1);
        AudioManagerBG.instance1234.OnResume();
        PlayerLoop.Run(1);
        Assert.Equal(place + 1, music.time, 0.1);
    }
}
