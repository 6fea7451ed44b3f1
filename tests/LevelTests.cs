/*
 * Drives GameManager and MenuManager through the simulated player loop and checks how levels
 * behave: what a mission starts with, the countdown and its single failure, cut scenes handing
 * over to the player, the pause, restart, next and menu buttons, and the sound toggle. Each test
 * starts a level through the Play helpers, advances time with PlayerLoop.Frame, PlayerLoop.Run or
 * Play.Until, and then asserts on GameManager fields, PlayerPrefs, the active scene and the text
 * captured by Play.Output. Each frame is exactly 1/30 s, so the timer labels and frame counts
 * checked here come out the same on every run.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
    [Fact]
    public void The_chosen_level_starts_with_the_player_on_its_StartingPoint_its_instruction_and_its_tutorial_or_cut_scene()
    {
        GameManager game = Play.Mission(7);
        Assert.True(game.Level[7].activeSelf);
        Assert.False(game.Level[6].activeSelf);
        // Vector3 has no == operator, so this compares exactly, field by field. The player must
        // stand precisely on the tagged start point, and the next line pins that point at (0, 1.7,
        // 0).
        Assert.Equal(GameObject.FindGameObjectWithTag("StartingPoint").transform.position, game.Player.transform.position);
        Assert.Equal(new Vector3(0, 1.7f, 0), game.Player.transform.position);
        Assert.Equal(game.Instruction[7], game.Instruc.text);
        Assert.False(game.tutorialPanal.activeSelf);

        Assert.True(Play.Mission(0).tutorialPanal.activeSelf);

        game = Play.Mission(18);
        Assert.False(game.Player.activeSelf);
        Assert.False(game.CanvasCgf.activeSelf);
        Assert.True(game.CarCam1.activeSelf);
    }

    [Fact]
    public void OK_starts_a_timed_levels_countdown_and_at_0_the_level_fails_once()
    {
        GameManager game = Play.Level(4);
        Assert.True(game.timepanal.activeSelf);
        StringWriter output = Play.Output();
        PlayerLoop.Frame();
        Assert.Equal("0 1 : 1 9", game.m_timerLabel.text);
        // Run rounds 79.9 s to 2397 frames of 1/30 s. The level must not have failed yet; the 300
        // frames of the next Run must make it fail.
        PlayerLoop.Run(79.9f);
        Assert.False(game.isFail);
        PlayerLoop.Run(10);
        Assert.True(game.isFail);
        Assert.True(game.LevelFail.activeSelf);
        Assert.Equal("0 0 : 0 0", game.m_timerLabel.text);
        // Frames keep running after the failure, so this count shows that the failure handling ran
        // a single time rather than once per frame.
        Assert.Equal(1, output.Count("show level failed ad"));
    }

    [Fact]
    public void Cut_scenes_of_levels_1_18_19_and_0_hand_over_to_the_player_and_start_the_timer_the_helicopter_or_the_convoy()
    {
        GameManager game = Play.Level(1);
        Play.Until(() => game.ContinueScene);
        Assert.True(game.jail.GetComponent<Animator>().GetBool("Open"));
        Assert.True(game.Alarm1.GetComponent<Animator>().GetBool("alarm"));
        PlayerLoop.Frame();
        Assert.True(game.CarCam.activeSelf);
        Assert.False(game.JailCam.activeSelf);
        Assert.True(game.P1.activeSelf);
        Assert.False(game.Player.activeSelf);
        Play.Until(() => game.SceneDone);
        // Two frames (2 × 1/30 s, rounded by Run to exactly 2) give the scene's wrap-up time to
        // enable the player and the enemy before they are checked.
        PlayerLoop.Run(2 * PlayerLoop.FrameLength);
        Assert.True(game.Player.activeSelf);
        Assert.True(game.Level2Enemy[6].activeSelf);
        Assert.Equal("0 0 : 3 9", game.m_timerLabel.text);

        game = Play.Level(18);
        Play.Until(() => game.SceneCar1);
        Assert.True(game.En18.GetComponent<CarMov>().father.activeSelf);
        PlayerLoop.Run(2 * PlayerLoop.FrameLength);
        Assert.True(game.Player.activeSelf);
        Assert.Equal("0 0 : 0 9", game.m_timerLabel.text);

        game = Play.Level(19);
        Play.Until(() => game.SceneHeli1);
        AudioSource engine = game.Heli19.GetComponent<AudioSource>();
        Assert.True(engine.isPlaying);
        Assert.False(game.isFail);
        PlayerLoop.Frame();
        Assert.True(game.Player.activeSelf);
        Assert.False(game.HeliCam1.activeSelf);
        Play.Until(() => game.isFail);
        Assert.Equal(2, game.Heli19.GetComponent<HeliMovement>().count);
        Assert.False(engine.isPlaying);

        game = Play.Level(0);
        Assert.False(game.Player.activeSelf);
        Play.Until(() => game.helioff);
        Transform rotor = game.heli123.transform.GetChild(0);
        Quaternion turned = rotor.rotation;
        // The rotor's rotation is compared exactly, field by field, after 30 more frames. Any
        // remaining spin after helioff would change it and fail the test.
        PlayerLoop.Run(1);
        Assert.Equal(turned, rotor.rotation);
        Assert.True(game.Player.activeSelf);
        Assert.False(game.HeliCam.activeSelf);
        Assert.True(game.Convoi.GetComponent<SWS.splineMove>().enabled);
        Assert.True(game.Convoi.transform.position.z > 60);
        Play.Until(() => game.isFail);
        // The convoy is checked twice: past z 60 one second after the helicopter hands over, and
        // past z 98 by the time the level fails, so it must keep moving along its spline until
        // then.
        Assert.True(game.Convoi.transform.position.z > 98);
    }

    [Fact]
    public void Pause_Resume_Restart_Next_GOO_and_Menu_do_what_their_buttons_say()
    {
        GameManager game = Play.Level(4);
        PlayerLoop.Frame();
        StringWriter output = Play.Output();
        game.GameManagerUIFunc("Pause");
        // With timeScale at 0.001, this second of 30 frames advances scaled time by only 0.001 s.
        // The countdown label therefore still reads 01:19 while paused.
        PlayerLoop.Run(1);
        Assert.False(GameManager.m_startTimer);
        Assert.True(game.PausePanal.activeSelf);
        Assert.Equal(0.001f, Time.timeScale);
        Assert.Equal("0 1 : 1 9", game.m_timerLabel.text);
        Assert.Contains("show pause/complete/quit ad", output.ToString());
        game.GameManagerUIFunc("Resume");
        // Back at timeScale 1, the same 30 frames make a full scaled second, so the label drops by
        // one to 01:18.
        PlayerLoop.Run(1);
        Assert.False(game.PausePanal.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("0 1 : 1 8", game.m_timerLabel.text);

        PlayerPrefs.SetInt("UPgrade", 1);
        game.GameManagerUIFunc("Restart");
        Play.Loaded();
        // A restart has to build a new GameManager in the reloaded GamePlay scene, and it must
        // reset the UPgrade preference set just before it.
        Assert.NotSame(game, GameManager.instance);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.Equal(0, PlayerPrefs.GetInt("UPgrade"));

        PlayerPrefs.SetInt("Levelss", 2);
        GameManager.instance.GameManagerUIFunc("Next");
        Play.Loaded();
        MenuManager menu = MenuManager._instance;
        Assert.True(menu.LevelPanel.activeSelf);
        // Levelss was set to 2 before Next, so the menu is expected to open the level panel with
        // the selector at index 2 active.
        Assert.True(menu.LevelSe[2].activeSelf);
        Assert.False(menu.MainCanvas.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("isnext"));

        game = Play.Mission(menu, 0);
        game.GameManagerUIFunc("GOO");
        Assert.False(game.tutorialPanal.activeSelf);
        game.GameManagerUIFunc("Menu");
        // SceneManager.LoadScene only records the request; the load happens at the end of the next
        // Frame, so one frame must run before the build index is checked.
        PlayerLoop.Frame();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SoundOn_pauses_the_level_music_and_SoundOff_plays_it_again_swapping_the_buttons()
    {
        GameManager game = Play.Level(7);
        Assert.True(game.aaai.isPlaying);
        // SoundOn pauses the music and SoundOff resumes it, and each call also swaps which of the
        // two buttons is shown.
        game.SoundOn();
        Assert.False(game.aaai.isPlaying);
        Assert.False(game.SBOn.gameObject.activeSelf);
        Assert.True(game.SBOff.gameObject.activeSelf);
        game.SoundOff();
        Assert.True(game.aaai.isPlaying);
        Assert.True(game.SBOn.gameObject.activeSelf);
        Assert.False(game.SBOff.gameObject.activeSelf);
    }
}
