/*
 * Drives the splash and menu scenes through Play, then checks panels, saved keys, labels and
 * console output against PlayerLoop's simulated clock. Play.Menu wipes PlayerPrefs, seeds the
 * given values, loads scene 1 and returns MenuManager._instance, so each test starts from known
 * progress. Tests that reload with Play.Load(1) keep the prefs they set, which is how they check
 * what a restart keeps. Play.Output swaps Console's writers only from the moment it is called, so
 * it comes right before the action whose logs are read.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void The_splash_sets_up_ads_and_loads_the_menu_after_6_s_or_after_2_s_with_ads_removed()
    {
        // The splash is loaded directly with Play.Load(0) rather than through Play.Menu, so the
        // registering and wiping that Play.Menu does are done by hand here.
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        // Two cases: with Removeads 0 the menu must come at 6 s, and with 1 at 2 s. Each case
        // checks 0.1 s before and 0.1 s after that time.
        foreach ((int removeads, float seconds) in new[] { (0, 6f), (1, 2f) })
        {
            PlayerPrefs.SetInt("Removeads", removeads);
            // A new capture for each case, so the ads checks in the second case cannot see the
            // first case's logs.
            StringWriter output = Play.Output();
            Play.Load(0);
            // For the 6 s case, Run(5.9) must still leave Splash active, and the next 0.2 s takes
            // the clock past 6 s to Menu. The two frames Play.Load already ran are too short to
            // cross either mark.
            PlayerLoop.Run(seconds - 0.1f);
            Assert.Equal("Splash", SceneManager.GetActiveScene().name);
            PlayerLoop.Run(0.2f);
            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
            // Equal against a bool checks both sides: the ads lines must appear with Removeads 0
            // and be absent with 1.
            Assert.Equal(removeads == 0, output.ToString().Contains("init Unity Ads UnityId-test"));
            Assert.Equal(removeads == 0, output.ToString().Contains("Ads: load"));
        }
    }

    [Fact]
    public void A_first_start_seeds_the_saved_keys_and_a_later_one_keeps_them_showing_each_stat_as_value_of_max()
    {
        // Play.Menu started from empty prefs, so any key found here was written by the menu's
        // first start.
        MenuManager menu = Play.Menu();
        foreach (string key in new[] { "LevelsUnlocked", "Levelss", "UPgrade", "Level4", "Level9", "Level14", "Level17" })
            Assert.True(PlayerPrefs.HasKey(key), key);
        // Fresh stats start at 10 and show as value/100.
        Assert.Equal(10, PlayerPrefs.GetFloat("RangeSlider_V"));
        Assert.Equal("10/100", menu.DamText.text);
        Assert.Equal("10/100", menu.RanText.text);

        // Play.Load does not wipe prefs, so the menu's second start must read these changed values
        // and not reseed them. LevelsUnlocked staying 3 proves the seeding skips keys that already
        // exist.
        PlayerPrefs.SetFloat("CriticalSlider_V", 15);
        PlayerPrefs.SetInt("LevelsUnlocked", 3);
        Play.Load(1);
        // Reloading creates a new menu, so the static instance is read again instead of reusing
        // the old scene's object.
        menu = MenuManager._instance;
        Assert.Equal("15/100", menu.CriText.text);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
    }

    [Fact]
    public void Play_opens_the_saved_page_and_Left_and_Right_wrap_over_six_pages_saving_the_page()
    {
        MenuManager menu = Play.Menu();
        menu.MainMenuFunc("Play");
        Assert.False(menu.MainCanvas.activeSelf);
        Assert.True(menu.LevelPanel.activeSelf);
        // With wiped prefs the saved page is 0, so Play opens page 0.
        Assert.True(menu.LevelSe[0].activeSelf);
        // Left from page 0 wraps to page 5, the last of six, and saves 5 in Levelss. The following
        // Right wraps from 5 back to 0.
        menu.LevelSelection("Left");
        Assert.False(menu.LevelSe[0].activeSelf);
        Assert.True(menu.LevelSe[5].activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("Levelss"));
        menu.LevelSelection("Right");
        Assert.False(menu.LevelSe[5].activeSelf);
        Assert.True(menu.LevelSe[0].activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Levelss"));

        // Leaves 5 saved before the reload. Play then opening page 5 shows the page is read back
        // from prefs.
        menu.LevelSelection("Left");
        Play.Load(1);
        menu = MenuManager._instance;
        menu.MainMenuFunc("Play");
        Assert.True(menu.LevelSe[5].activeSelf);
        Assert.False(menu.LevelSe[0].activeSelf);
    }

    [Fact]
    public void Levels_above_LevelsUnlocked_are_locked_and_picking_one_does_nothing_while_an_unlocked_one_opens_gun_selection()
    {
        MenuManager menu = Play.Menu(("LevelsUnlocked", 3));
        menu.MainMenuFunc("Play");
        PlayerLoop.Frame();
        // With LevelsUnlocked 3, child 3 of the first page is enabled and child 4 is not. This
        // matches Level(3) opening below and Level(4) doing nothing.
        Assert.True(menu.LevelSe[0].transform.GetChild(3).GetComponent<Button>().interactable);
        Assert.False(menu.LevelSe[0].transform.GetChild(4).GetComponent<Button>().interactable);

        // A locked pick changes no panel and never writes Levels_no. HasKey can check this because
        // the prefs were wiped.
        menu.Level(4);
        Assert.True(menu.LevelPanel.activeSelf);
        Assert.False(menu.GunSelectionPanal.activeSelf);
        Assert.False(PlayerPrefs.HasKey("Levels_no"));
        menu.Level(3);
        Assert.False(menu.LevelPanel.activeSelf);
        Assert.True(menu.GunSelectionPanal.activeSelf);
        // An accepted pick stores the level both in the static Level_num and under Levels_no.
        Assert.Equal(3, MenuManager.Level_num);
        Assert.Equal(3, PlayerPrefs.GetInt("Levels_no"));
    }

    [Fact]
    public void Sound_toggles_the_music_the_links_open_and_Quit_No_Back_and_Yes_move_between_the_panels()
    {
        MenuManager menu = Play.Menu();
        StringWriter output = Play.Output();
        // The music plays from the menu's start. Each Sound press flips both the button sprite
        // (Msoff or MSon) and playback.
        Assert.True(menu.Sadss.isPlaying);
        menu.MainMenuFunc("Sound");
        Assert.Equal(menu.Msoff, menu.Sound_btn.sprite);
        Assert.False(menu.Sadss.isPlaying);
        menu.MainMenuFunc("Sound");
        Assert.Equal(menu.MSon, menu.Sound_btn.sprite);
        Assert.True(menu.Sadss.isPlaying);

        // Opened links are seen through the "OpenURL" lines in the captured output.
        menu.MainMenuFunc("Rate");
        menu.MainMenuFunc("Link12");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.sniper.game", output.ToString());
        Assert.Contains("OpenURL https://studio.example/privacy-policy.html", output.ToString());

        // Picking level 0 opens gun selection, so Back has a three-step chain to walk.
        menu.MainMenuFunc("Play");
        menu.Level(0);
        // Each press shows the first panel and hides the second.
        void Press(string button, GameObject shown, GameObject hidden)
        {
            menu.MainMenuFunc(button);
            Assert.True(shown.activeSelf);
            Assert.False(hidden.activeSelf);
        }
        // Back goes from gun selection to levels, to the main canvas, then to the quit prompt. No
        // returns to the main canvas, and Quit opens the prompt again.
        Press("Back", menu.LevelPanel, menu.GunSelectionPanal);
        Press("Back", menu.MainCanvas, menu.LevelPanel);
        Press("Back", menu.Quite, menu.MainCanvas);
        Press("No", menu.MainCanvas, menu.Quite);
        Press("Quit", menu.Quite, menu.MainCanvas);

        // Yes is observed through Application.quitting. The handler is removed before the assert
        // so it stays off the static world for later tests.
        bool quit = false;
        void Quitting() => quit = true;
        Application.quitting += Quitting;
        menu.MainMenuFunc("Yes");
        Application.quitting -= Quitting;
        Assert.True(quit);
    }

    [Fact]
    public void The_upgrade_spends_1200_coins_on_the_four_stats_or_with_fewer_coins_spends_and_gives_nothing_and_clears_UPgrade_either_way()
    {
        // With UPgrade 1 the menu shows UpGd in place of StartMis.
        MenuManager menu = Play.Menu(("Coins", 1500), ("UPgrade", 1));
        Assert.True(menu.UpGd.activeSelf);
        Assert.False(menu.StartMis.activeSelf);
        // 1500 - 1200 leaves 300. From their seeded 10, Damage gains 5, Critical 1, Reload 3 and
        // Range 2, and the labels and the Damage slider follow the saved values.
        menu.UpGRADEEE();
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(new[] { 15f, 11, 13, 12 }, new[] { "Damage", "Critical", "Reload", "Range" }.Select(stat => PlayerPrefs.GetFloat(stat + "Slider_V")));
        Assert.Equal(new[] { "15/100", "11/100", "13/100", "12/100" }, new[] { menu.DamText, menu.CriText, menu.RelText, menu.RanText }.Select(label => label.text));
        Assert.Equal(15, menu.DamageSlider.value);
        Assert.Equal(0, PlayerPrefs.GetInt("UPgrade"));

        // Now only 300 coins remain, below 1200, so nothing is spent or raised, yet UPgrade is
        // still set back to 0.
        PlayerPrefs.SetInt("UPgrade", 1);
        menu.UpGRADEEE();
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(15, PlayerPrefs.GetFloat("DamageSlider_V"));
        Assert.Equal(0, PlayerPrefs.GetInt("UPgrade"));
        // After a reload, UPgrade 0 shows StartMis and hides UpGd, and Cash12 shows the coins
        // left.
        Play.Load(1);
        Assert.True(MenuManager._instance.StartMis.activeSelf);
        Assert.False(MenuManager._instance.UpGd.activeSelf);
        Assert.Equal("300", MenuManager._instance.Cash12.text);
    }

    [Fact]
    public void Start_mission_shows_loading_locks_sti1_and_loads_GamePlay_after_6_s()
    {
        MenuManager menu = Play.Menu();
        menu.Level(0);
        menu.StartMission();
        Assert.True(menu.loading.activeSelf);
        Assert.False(menu.GunSelectionPanal.activeSelf);
        // During the wait, sti1's button is not interactable.
        Assert.False(menu.sti1.GetComponent<Button>().interactable);
        // StartMission delays the scene change by 6 s: still Menu at 5.9 s, GamePlay by 6.1 s.
        PlayerLoop.Run(5.9f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        PlayerLoop.Run(0.2f);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void The_level_panel_asks_for_both_banners_when_shown_and_hides_them_when_closed_unless_ads_are_removed()
    {
        MenuManager menu = Play.Menu();
        // The capture starts after the menu is up, so only requests made by Play and Back are
        // counted.
        StringWriter output = Play.Output();
        menu.MainMenuFunc("Play");
        menu.MainMenuFunc("Back");
        // Play asks once for each top banner and Back hides each once, so every one of the four
        // lines appears exactly once.
        foreach (string asked in new[] { "show banner top left", "show banner top right", "hide banner top left", "hide banner top right" })
            Assert.Equal(1, output.Count(asked));

        // With Removeads 1, no line mentioning a banner appears at all.
        menu = Play.Menu(("Removeads", 1));
        output = Play.Output();
        menu.MainMenuFunc("Play");
        menu.MainMenuFunc("Back");
        Assert.DoesNotContain("banner", output.ToString());
    }
}
