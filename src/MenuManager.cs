/*
 * Drives the main menu scene, switching between the main canvas, level pages, gun selection,
 * upgrade and quit panels from button callbacks, and keeps player progress in PlayerPrefs. Awake
 * seeds any missing keys and fills the upgrade labels, Start picks which panel to show, and Update
 * copies the stored coin count into the UI every frame. Choosing a level stores it in the static
 * Level_num and the "Levels_no" key, and StartMission loads "GamePlay" after six seconds. The
 * "Levelss" key holds the visible level page, which Play, Start and the page buttons all share.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using DG.Tweening;

public class MenuManager : MonoBehaviour {

    /// <summary>
    /// Holds the first instance created; later instances leave it unchanged.
    /// </summary>
    public static MenuManager _instance;
    public GameObject LevelPanel, MainCanvas, Quite, loading, GunSelectionPanal, UpdgradePanal;
    /// <summary>
    /// Level_num keeps the level chosen in Level across scene loads because it is static; BtnCount
    /// is the page index last used by LevelSelection.
    /// </summary>
    public static int Level_num, BtnCount;
    /// <summary>
    /// Pages indexed by the "Levelss" key; LevelSelection wraps that index within 0..5, so the
    /// array needs at least six entries.
    /// </summary>
    public GameObject[] LevelSe;
    public AudioSource Sadss, Sads;
    public Sprite MSon, Msoff;
    public Image Sound_btn;
    public Slider DamageSlider, CriticalSlider, ReloadSlider, RangeSlider;
    public Text DamText, CriText, RelText, RanText;
    public float DaFl, CrFl, ReFl, RaFl;

    bool soundOn = true;
    public GameObject StartMis, UpGd;
    public GameObject sti1;
    public Text Cash12;
    public int coins;
    private void Awake()
    {
        if (!_instance)
        {
            _instance = this;
        }
        // Resets the time scale on entry, since Invoke uses scaled time and a zero scale left by
        // an earlier scene would keep StartMission's delay from firing.
        Time.timeScale = 1f;
        // Each key is seeded only when absent, so saved progress survives later launches; on first
        // run the slider defaults are whatever values the sliders hold in the scene.
        if (!PlayerPrefs.HasKey("LevelsUnlocked"))
            PlayerPrefs.SetInt("LevelsUnlocked", 0);
        if (!PlayerPrefs.HasKey("Levelss"))
            PlayerPrefs.SetInt("Levelss", 0);

        if (!PlayerPrefs.HasKey("DamageSlider_V"))
            PlayerPrefs.SetFloat("DamageSlider_V", DamageSlider.value);
        if (!PlayerPrefs.HasKey("CriticalSlider_V"))
            PlayerPrefs.SetFloat("CriticalSlider_V", CriticalSlider.value);
        if (!PlayerPrefs.HasKey("ReloadSlider_V"))
            PlayerPrefs.SetFloat("ReloadSlider_V", ReloadSlider.value);
        if (!PlayerPrefs.HasKey("RangeSlider_V"))
            PlayerPrefs.SetFloat("RangeSlider_V", RangeSlider.value);

        if (!PlayerPrefs.HasKey("UPgrade"))
            PlayerPrefs.SetInt("UPgrade", 0);
        if (!PlayerPrefs.HasKey("Level4"))
            PlayerPrefs.SetInt("Level4", 0);
        if (!PlayerPrefs.HasKey("Level9"))
            PlayerPrefs.SetInt("Level9", 0);
        if (!PlayerPrefs.HasKey("Level14"))
            PlayerPrefs.SetInt("Level14", 0);
        if (!PlayerPrefs.HasKey("Level17"))
            PlayerPrefs.SetInt("Level17", 0);

        // Labels show the stored value over the slider maximum, for example a stored 15 with
        // maximum 100 reads "15/100".
        DamText.text = PlayerPrefs.GetFloat("DamageSlider_V") + "/" + DamageSlider.maxValue;
        CriText.text = PlayerPrefs.GetFloat("CriticalSlider_V") + "/" + CriticalSlider.maxValue;
        RelText.text = PlayerPrefs.GetFloat("ReloadSlider_V") + "/" + ReloadSlider.maxValue;
        RanText.text = PlayerPrefs.GetFloat("RangeSlider_V") + "/" + RangeSlider.maxValue;
    }

    void Start()
    {
        // An "isnext" value of 1 opens the menu straight on the saved level page; resetting it to
        // 0 limits this to one load.
        if (PlayerPrefs.GetInt("isnext") == 1)
        {
            MainCanvas.SetActive(false);
            LevelSe[PlayerPrefs.GetInt("Levelss")].SetActive(true);
            LevelPanel.SetActive(true);
            PlayerPrefs.SetInt("isnext", 0);
        }

        // Only the values 1 and 0 are handled; any other stored value leaves both objects in their
        // scene state.
        if (PlayerPrefs.GetInt("UPgrade") == 1)
        {
            StartMis.SetActive(false);
            UpGd.SetActive(true);
        }
        if (PlayerPrefs.GetInt("UPgrade") == 0)
        {
            StartMis.SetActive(true);
            UpGd.SetActive(false);
        }
        BtnCount = 0;
    }

    void Update()
    {
        Cash12.text = PlayerPrefs.GetInt("Coins").ToString();
    }


    #region LEVEL_SELECTION
    public void Level(int Level)
    {
        Sads.Play();
        // Levels up to and including the unlocked count pass, for example with "LevelsUnlocked" at
        // 2 the values 0 to 2 open gun selection and 3 only plays the click sound.
        if (PlayerPrefs.GetInt("LevelsUnlocked") >= Level)
        {
            Level_num = Level;
            PlayerPrefs.SetInt("Levels_no", Level_num);

            LevelPanel.SetActive(false);
            GunSelectionPanal.SetActive(true);
        }
    }
    #endregion

    #region MAINMENU_BUTTONS
    /// <summary>
    /// Dispatches on the button's string argument; a name that matches no branch only plays the
    /// click sound.
    /// </summary>
    public void MainMenuFunc(string btn_name)
    {
        Sads.Play();

        if (btn_name == "Play")
        {
            MainCanvas.SetActive(false);
            LevelSe[PlayerPrefs.GetInt("Levelss")].SetActive(true);
            LevelPanel.SetActive(true);
        }
        else if (btn_name == "Sound")
        {
            // soundOn is not saved, so each load of this scene starts with sound on.
            if (soundOn)
            {
                Sound_btn.sprite = Msoff;
                Sadss.Stop();
                soundOn = false;
            }
            else
            {
                Sound_btn.sprite = MSon;
                soundOn = true;
                Sadss.Play();
            }
        }
        else if (btn_name == "Rate")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sniper.game");
        }
        else if (btn_name == "Quit")
        {
            MainCanvas.SetActive(false);
            Quite.SetActive(true);
        }
        else if (btn_name == "Yes")
        {
            Application.Quit();
        }
        else if (btn_name == "No")
        {
            Quite.SetActive(false);
            MainCanvas.SetActive(true);
        }
        else if (btn_name == "Back")
        {
            BackPressOperation();
        }
        else if (btn_name == "Link12")
        {
            Application.OpenURL("https://studio.example/privacy-policy.html");
        }
        else if (btn_name == "Cancel")
        {
            UpdgradePanal.SetActive(false);
        }
        else if (btn_name == "Update")
        {
            UpdgradePanal.SetActive(true);
        }
    }
    #endregion

    #region ANDROID_BACK_MAPPING_FUNC
    private void LevelSelectioBack()
    {
        LevelPanel.SetActive(false);
        MainCanvas.SetActive(true);
    }
    private void GarageSelectioBack()
    {
        GunSelectionPanal.SetActive(false);
        LevelPanel.SetActive(true);
    }
    private void Quit()
    {
        MainCanvas.SetActive(false);
        Quite.SetActive(true);
    }
    /// <summary>
    /// Panels are checked in a fixed order, so an open level panel is handled before gun selection;
    /// if no branch matches nothing changes.
    /// </summary>
    private void BackPressOperation()
    {
        if (LevelPanel.activeSelf)
        {
            LevelSelectioBack();
        }
        else if (GunSelectionPanal.activeSelf)
        {
            GarageSelectioBack();
        }
        else if (MainCanvas.activeSelf && !Quite.activeSelf)
        {
            Quit();
        }
        else if (MainCanvas.activeSelf && Quite.activeSelf)
        {
            Quite.SetActive(false);
        }
    }
    #endregion

    #region LEVEL_SELECTION_BTN
    public void LevelSelection(string BtnNam)
    {
        Debug.Log("Pagal");
        if (BtnNam == "Left")
        {
            // Steps from the stored page rather than BtnCount. Example: stored 0 with Left gives
            // -1, which wraps to 5; stored 5 with Right gives 6, which wraps to 0.
            BtnCount = PlayerPrefs.GetInt("Levelss");
            LevelSe[BtnCount].SetActive(false);
            BtnCount--;
            if (BtnCount < 0)
            {
                BtnCount = 5;
            }
            // Saving the index lets Play and Start reopen the same page.
            PlayerPrefs.SetInt("Levelss", BtnCount);
            LevelSe[BtnCount].SetActive(true);
        }
        else if (BtnNam == "Right")
        {
            BtnCount = PlayerPrefs.GetInt("Levelss");
            LevelSe[BtnCount].SetActive(false);
            BtnCount++;
            if (BtnCount > 5)
            {
                BtnCount = 0;
            }
            PlayerPrefs.SetInt("Levelss", BtnCount);
            LevelSe[BtnCount].SetActive(true);
        }
    }
    #endregion

    #region UPGRADEEE
    public void UpGRADEEE()
    {

        // An upgrade costs 1200 coins and adds 5 to damage, 1 to critical, 3 to reload and 2 to
        // range; for example damage 10 and coins 1500 become 15 and 300.
        if (PlayerPrefs.GetInt("Coins") >= 1200)
        {
            DaFl = (PlayerPrefs.GetFloat("DamageSlider_V") + 5);
            CrFl = (PlayerPrefs.GetFloat("CriticalSlider_V") + 1);
            ReFl = (PlayerPrefs.GetFloat("ReloadSlider_V") + 3);
            RaFl = (PlayerPrefs.GetFloat("RangeSlider_V") + 2);

            PlayerPrefs.SetFloat("DamageSlider_V", DaFl);
            PlayerPrefs.SetFloat("CriticalSlider_V", CrFl);
            PlayerPrefs.SetFloat("ReloadSlider_V", ReFl);
            PlayerPrefs.SetFloat("RangeSlider_V", RaFl);

            DamageSlider.value = PlayerPrefs.GetFloat("DamageSlider_V");
            CriticalSlider.value = PlayerPrefs.GetFloat("CriticalSlider_V");
            ReloadSlider.value = PlayerPrefs.GetFloat("ReloadSlider_V");
            RangeSlider.value = PlayerPrefs.GetFloat("RangeSlider_V");
            DamText.text = PlayerPrefs.GetFloat("DamageSlider_V") + "/" + DamageSlider.maxValue;
            CriText.text = PlayerPrefs.GetFloat("CriticalSlider_V") + "/" + CriticalSlider.maxValue;
            RelText.text = PlayerPrefs.GetFloat("ReloadSlider_V") + "/" + ReloadSlider.maxValue;
            RanText.text = PlayerPrefs.GetFloat("RangeSlider_V") + "/" + RangeSlider.maxValue;
            // Re-enables the button that StartMission disables.
            sti1.GetComponent<Button>().interactable = true;
            coins = PlayerPrefs.GetInt("Coins") - 1200;
            PlayerPrefs.SetInt("Coins", coins);
            Cash12.text = PlayerPrefs.GetInt("Coins").ToString();
        }
        else
        {
            coins = PlayerPrefs.GetInt("Coins");
            PlayerPrefs.SetInt("Coins", coins);

            Cash12.text = PlayerPrefs.GetInt("Coins").ToString();
        }

        // The flag is cleared whether or not the purchase went through, so Start shows StartMis on
        // the next load.
        PlayerPrefs.SetInt("UPgrade", 0);


    }
    #endregion



    #region STARTING_MISSION


    public void StartMission()
    {
        GunSelectionPanal.SetActive(false);
        loading.SetActive(true);
        sti1.GetComponent<Button>().interactable = false;
        Invoke("LateInvoke", 6);
    }

    public void LateInvoke()
    {
        // Drops any other queued LateInvoke, so only this call loads the scene.
        CancelInvoke("LateInvoke");
        SceneManager.LoadScene("GamePlay");
    }


    #endregion


}
