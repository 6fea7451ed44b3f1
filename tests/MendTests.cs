using UnityEngine;
using Xunit;

public class MendTests
{
    [Fact]
    public void The_result_is_settled_once_a_failure_after_a_completion_and_a_completion_after_a_failure_change_nothing()
    {
        // Level 24: one enemy, ten seconds. Shot at once, the level completes before the timer
        // ends; shot at about 8 s, the kill lands at about 8.6 s, the timer fails the level at
        // 10 s, and EnemyManager's completion arrives 3 s after the kill.
        GameManager game = Play.Level(24);
        Play.Shoot("Enemy0/Head");
        PlayerLoop.Run(30);
        Assert.True(game.isComp);
        Assert.False(game.isFail);
        Assert.False(game.LevelFail.activeSelf);
        Assert.Equal("0 0 : 0 0", game.m_timerLabel.text);
        Assert.Equal(540, PlayerPrefs.GetInt("Coins"));

        game = Play.Level(24);
        PlayerLoop.Run(8);
        Play.Shoot("Enemy0/Head");
        PlayerLoop.Run(25);
        Assert.Equal(1, EnemyManager.inst.counter);
        Assert.True(game.isFail);
        Assert.False(game.isComp);
        Assert.False(game.LevelComp.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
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
