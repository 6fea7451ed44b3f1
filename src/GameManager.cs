/*
 * Runs a single level of the game: it turns on the level object chosen in the menu, places the
 * player, and for some levels plays a scripted intro before handing control back. Start prepares
 * the scene, then the "OK" button in GameManagerUIFunc sets any countdown and starts that level's
 * movers or intro coroutine. Update counts the countdown down and calls LevelFailed when it
 * reaches zero, while other scripts call LevelComplete or LevelFailed and set the flags that the
 * intro coroutines wait on. The isComp and isFail flags make sure only one of the two end screens
 * is shown, and each end screen credits coins or requests an ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Static handle that other scripts can use to reach the active manager; Start sets it only
    /// when it is empty.
    /// </summary>
    public static GameManager instance = null;

    public GameObject ENV;
    public GameObject[] Level;
    public GameObject LevelComp;
    public GameObject LevelFail;
    public GameObject PausePanal;
    public GameObject Heli19;
    public GameObject Heli29;
    public GameObject timepanal;
    public GameObject InstructionPanal;
    public GameObject tutorialPanal;
    public GameObject Player;
    public GameObject HeliCam;
    public GameObject Convoi;
    public GameObject JailCam;
    public GameObject CarCam;
    public GameObject jail;
    public GameObject P1, P2;
    public GameObject Alarm1;
    public GameObject CanvasCgf;
    public GameObject CarCam1;
    public GameObject HeliCam1;
    public GameObject Bike1;
    public GameObject heli123;
    Transform FPSPlayerSTP;
    public string[] Instruction;
    public Text Instruc;
    public int Levelno;
    public Text m_timerLabel;
    public int [] s_minutes;
    public int [] s_second;
    int m_seconds;
    float m_leftTime;
    /// <summary>
    /// Static, so it is shared by every instance and keeps its value across scene loads; the
    /// countdown also needs m_leftTime above zero, so this flag alone never starts a count.
    /// </summary>
    public static bool m_startTimer;
    public bool isComp, isFail,StopHeli,ContinueScene,SceneDone,SceneCar1,SceneHeli1,helioff;
    /// <summary>
    /// Has two jobs: it holds the starting minutes that GetInitialTime reads, and once the
    /// countdown runs, Update overwrites it with the minutes left.
    /// </summary>
    private int m_startingMinutes = 15;
    public GameObject[] Level2Enemy;
    public GameObject[] Level8;
    public GameObject[] Level9;
    public GameObject[] level19;
    public GameObject[] level28;
    public GameObject En3;
    public GameObject En6;
    public GameObject En7,En11,En18,En23,C28;
    public GameObject[] En21;
    public GameObject[] En22;
    public GameObject[] En27;
    public GameObject[] bike2;
    public GameObject[] Prisrunner;
    public Button SBOn, SBOff;
    AudioListener ADL;
    public AudioSource aaai;
    public bool HitHeaddd;
    public int coinss, HeadBo, Total;
    public Text TarText, HeadText, RewardText, TotalText,aa;
    public AudioSource Ms;

    // Start is called before the first frame update
    void Start()
    {

        // Unity's bool test on objects also treats a destroyed manager as empty, so a manager left
        // over from an earlier scene is replaced.
        if (!instance)
            instance = this;
        ENV.SetActive(true);
        ADL = GetComponent<AudioListener>();
        // Base reward for every completed level; LevelComplete adds the headshot bonus to it.
        coinss = 420;
        Total = 0;
        // Time scale is global and outlives scene loads, so this undoes the 0.001 left behind by a
        // pause before a restart or menu exit.
        Time.timeScale = 1;
        Levelno = MenuManager.Level_num;
        // MenuManager.Level_num must be a valid index into both Level and Instruction, or these
        // two lines throw.
        Level [Levelno].SetActive (true);
        Instruc.text = Instruction[Levelno];
        // Every branch moves the player to the object tagged StartingPoint, so the active level
        // must contain one. Levels 1, 18, 19 and 27 also hide the player and the canvas until
        // their intro coroutine turns them back on.
        if (Levelno == 0)            
        {
            tutorialPanal.SetActive(true);
            FPSPlayerSTP = GameObject.FindGameObjectWithTag("StartingPoint").transform;
            Player.transform.position = FPSPlayerSTP.position;
            Player.transform.rotation = FPSPlayerSTP.rotation;
        }
        else if (Levelno == 1)
        {
            // Level 1 starts on the jail camera; CutScene2 later switches to the car camera and
            // then back to the player.
            JailCam.SetActive(true);
            Player.SetActive(false);
            CanvasCgf.SetActive(false);
            FPSPlayerSTP = GameObject.FindGameObjectWithTag("StartingPoint").transform;
            Player.transform.position = FPSPlayerSTP.position;
            Player.transform.rotation = FPSPlayerSTP.rotation;

        }
        else if(Levelno == 18)
        {
            CarCam1.SetActive(true);
            Player.SetActive(false);
            CanvasCgf.SetActive(false);
            FPSPlayerSTP = GameObject.FindGameObjectWithTag("StartingPoint").transform;
            Player.transform.position = FPSPlayerSTP.position;
            Player.transform.rotation = FPSPlayerSTP.rotation;
        }
        else if(Levelno == 19)
        {
            HeliCam1.SetActive(true);
            Player.SetActive(false);
            CanvasCgf.SetActive(false);
            FPSPlayerSTP = GameObject.FindGameObjectWithTag("StartingPoint").transform;
            Player.transform.position = FPSPlayerSTP.position;
            Player.transform.rotation = FPSPlayerSTP.rotation;
        }
        else if (Levelno == 27)
        {
            C28.SetActive(true);
            Player.SetActive(false);
            CanvasCgf.SetActive(false);
            FPSPlayerSTP = GameObject.FindGameObjectWithTag("StartingPoint").transform;
            Player.transform.position = FPSPlayerSTP.position;
            Player.transform.rotation = FPSPlayerSTP.rotation;
        }
        else
        {
            FPSPlayerSTP = GameObject.FindGameObjectWithTag("StartingPoint").transform;
            Player.transform.position = FPSPlayerSTP.position;
            Player.transform.rotation = FPSPlayerSTP.rotation;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Counts down only while the flag is set and time is left, so untimed levels, where
        // m_leftTime stays at its default of zero, never tick even after Resume sets the flag.
        if (m_startTimer && m_leftTime > 0)
        {
            m_leftTime -= Time.deltaTime;
            // Rebuilds the minutes and seconds each frame from the float total, so they cannot
            // drift apart from it.
            m_startingMinutes = GetLeftMinutes();
            m_seconds = GetLeftSeconds();
            if (m_leftTime > 0)
            {
                // The "0 0" format puts a space between two digits, so 75 seconds left shows as "0
                // 1 : 1 5".
                m_timerLabel.text = m_startingMinutes.ToString("0 0") + " : " + m_seconds.ToString("0 0");
            }
            else
            {
                m_timerLabel.text = "0 0 : 0 0";
                // Clearing the flag before LevelFailed stops Update from calling it again on later
                // frames.
                m_startTimer = false;
                LevelFailed();
            }
        }
    }

    /// <summary>
    /// Gives the countdown length in seconds, for example 1 minute and 20 seconds for level 4 gives
    /// 80.
    /// </summary>
    private float GetInitialTime()
    {
        return m_startingMinutes * 60f + m_seconds;
    }

    private int GetLeftMinutes()
    {
        // For 79.4 seconds left this gives 1, and the next method gives 19, since 79.4 % 60 is
        // 19.4 and it is floored.
        return Mathf.FloorToInt(m_leftTime / 60);
    }

    private int GetLeftSeconds()
    {
        return Mathf.FloorToInt(m_leftTime % 60);

    }

    /// <summary>
    /// Single handler for the buttons; the string passed in picks the action, and a name that
    /// matches nothing only plays the click sound.
    /// </summary>
    public void GameManagerUIFunc(string Btn_name)
    {
        // Plays for every button name, "Review" and "Later" included, even though those two do
        // nothing else.
        Ms.Play();
        if (Btn_name == "Restart")
        {
            
            // Clears the upgrade flag that LevelComplete may have set, so restarting a level does
            // not keep it.
            PlayerPrefs.SetInt("UPgrade",0);
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        else if (Btn_name == "Menu")
        {
            
            SceneManager.LoadScene(0);
        }
        else if (Btn_name == "Pause")
        {
            // Leaves scope zoom before the pause panel appears; LevelFailed and LevelComplete do
            // the same before their panels.
            if (FPSInputController.zoo)
            {
                GunMecanim._inst.Zoominupd();
            }
            m_startTimer = false;
            PausePanal.SetActive(true);
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                preAdPanel("Pause");
            }
            // Time is slowed almost to a stop rather than set to zero. AdsShow waits in real time
            // because a scaled 0.3 second wait would last about 300 real seconds at this scale.
            Time.timeScale = 0.001f;
        }
        else if (Btn_name == "Resume")
        {
            // Sets the countdown flag again; on untimed levels this has no effect because
            // m_leftTime is zero.
            m_startTimer = true;
            PausePanal.SetActive(false);
            Time.timeScale = 1f;
        }
        else if (Btn_name == "Review")
        {

        }
        else if (Btn_name == "Later")
        {

        }
        else if (Btn_name == "Next")
        {
            PlayerPrefs.SetInt("isnext", 1);
            // Sets the "isnext" preference and loads scene index 1.
            SceneManager.LoadScene(1);
        }
        else if (Btn_name == "GOO")
        {
            tutorialPanal.SetActive(false);
        }
        else if (Btn_name == "OK")
        {
            InstructionPanal.SetActive(false);
            // The timed levels; each branch sets minutes and seconds and the shared lines after
            // the chain convert them into m_leftTime. Levels 1 and 18 set their time further down
            // and start it only after their intro.
            if (Levelno == 4 || Levelno == 5 || Levelno == 12 || Levelno == 13 || Levelno == 14 || Levelno == 15 || Levelno == 16 || Levelno == 23 || Levelno == 24 || Levelno == 28)
            {
                timepanal.SetActive(true);
                if (Levelno == 4)
                {
                    m_startingMinutes = 1;
                    m_seconds = 20;
                }
                else if (Levelno == 5)
                {
                    m_startingMinutes = 0;
                    m_seconds = 30;
                }
                else if (Levelno == 12)
                {
                    m_startingMinutes = 0;
                    m_seconds = 30;
                }
                else if (Levelno == 13)
                {
                    m_startingMinutes = 0;
                    m_seconds = 30;
                }
                else if (Levelno == 14)
                {
                    m_startingMinutes = 0;
                    m_seconds = 30;
                }
                else if (Levelno == 15)
                {
                    m_startingMinutes = 0;
                    m_seconds = 20;
                }
                else if (Levelno == 16)
                {
                    m_startingMinutes = 0;
                    m_seconds = 15;
                }
                else if (Levelno == 23)
                {
                    m_startingMinutes = 0;
                    m_seconds = 20;
                }
                else if (Levelno == 24)
                {
                    m_startingMinutes = 0;
                    m_seconds = 10;
                }
                else if (Levelno == 28)
                {
                    m_startingMinutes = 0;
                    m_seconds = 10;
                }
                // This must follow the minute and second values, since GetInitialTime reads them.
                m_leftTime = GetInitialTime();
                m_startTimer = true;
            }
            // Starts the level's own movers or intro. Level 28 is timed above and also starts its
            // five waypoint movers here.
            if(Levelno == 0)
            {
                heli123.SetActive(true);
                HeliCam.SetActive(true);
                Player.SetActive(false);
                CanvasCgf.SetActive(false);
                StartCoroutine(HeliFli());
            }
            else if(Levelno == 1)
            {
                // Only stores the 40 seconds; CutScene2 turns them into m_leftTime once the intro
                // ends, so the intro does not use up the clock.
                m_startingMinutes = 0;
                m_seconds = 40;
                StartCoroutine(CutScene2());
            }
            else if (Levelno == 18)
            {
                // As with level 1, the 10 seconds are stored now and start counting only when
                // CutScene3 sees SceneCar1.
                m_startingMinutes = 0;
                m_seconds = 10;
                StartCoroutine(CutScene3());
            }
            else if (Levelno == 19)
            {
                level19[0].GetComponent <WayPoint_Script>().MvMent3();
                level19[1].GetComponent<WayPoint_Script>().MvMent3();
                StartCoroutine(CutScene4());
            }
            else if (Levelno == 10)
            {
                StartCoroutine(Level10());
            }
            else if (Levelno == 2)
            {
                Bike1.GetComponent<SWS.splineMove>().enabled = true;
            }
            else if (Levelno == 3)
            {
                En3.GetComponent<Prisinor_Movement>().MvMent();
            }
            else if (Levelno == 6)
            {
                En6.GetComponent<WayPoint_Script>().MvMent2();
            }
            else if (Levelno == 7)
            {
                En7.GetComponent<WayPoint_Script>().MvMent();
            }
            else if (Levelno == 8)
            {
                Level8[0].GetComponent<WayPoint_Script>().MvMent();
                Level8[1].GetComponent<WayPoint_Script>().MvMent();
            }
            else if (Levelno == 9)
            {
                Level9[0].GetComponent<WayPoint_Script>().MvMent();
                Level9[1].GetComponent<WayPoint_Script>().MvMent();
                Level9[2].GetComponent<WayPoint_Script>().MvMent();
                Level9[3].GetComponent<WayPoint_Script>().MvMent();
                Level9[4].GetComponent<WayPoint_Script>().MvMent();
            }
            else if (Levelno == 11)
            {
                En11.GetComponent<BombBlast>().MvMent();
            }
            else if (Levelno == 20)
            {
                En21[0].GetComponent<BombBlast>().MvMent();
                En21[1].GetComponent<BombBlast>().MvMent();
            }
            else if (Levelno == 21)
            {
                En22[0].GetComponent<SWS.splineMove>().enabled = true;
                En22[1].GetComponent<SWS.splineMove>().enabled = true;
                En22[2].GetComponent<SWS.splineMove>().enabled = true;
            }
            else if (Levelno == 22)
            {
                En23.GetComponent<WayPoint_Script>().MvMent();
            }
            else if (Levelno == 25)
            {
                bike2[0].GetComponent<SWS.splineMove>().enabled = true;
                bike2[1].GetComponent<SWS.splineMove>().enabled = true;
            }
            else if(Levelno == 26)
            {
                StartCoroutine(PrisMv());
            }
            else if (Levelno == 27)
            {
                StartCoroutine(CutScene28());
            }
            else if (Levelno == 28)
            {
                level28[0].GetComponent<WayPoint_Script>().MvMent();
                level28[1].GetComponent<WayPoint_Script>().MvMent();
                level28[2].GetComponent<WayPoint_Script>().MvMent();
                level28[3].GetComponent<WayPoint_Script>().MvMent();
                level28[4].GetComponent<WayPoint_Script>().MvMent();
            }
            else if (Levelno == 29)
            {
                Heli29.GetComponent<HeliMovement>().MvMent();
            }

            // The aaai source starts playing once the instructions are closed; LevelFailed,
            // LevelComplete and SoundOn pause it.
            aaai.Play();
        }
    }

    public void LevelFailed()
    {
        aaai.Pause();
        // Runs once per level: after a completion or an earlier failure it does nothing but pause
        // the audio.
        if (!isComp && !isFail)
        {
            if (FPSInputController.zoo)
            {
                GunMecanim._inst.Zoominupd();
            }
            LevelFail.SetActive(true);
            isFail = true;
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                preAdPanel("Fail");
            }
        }
    }

    /// <summary>
    /// SoundOn pauses the aaai source and shows SBOff, and SoundOff plays it and shows SBOn, so the
    /// two methods swap which button is visible.
    /// </summary>
    public void SoundOn()
    {
        aaai.Pause();
        SBOn.gameObject.SetActive(false);
        SBOff.gameObject.SetActive(true);
    }
    public void SoundOff()
    {
        aaai.Play();
        SBOff.gameObject.SetActive(false);
        SBOn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Level 27 intro: the C28 animation runs for 20 seconds, then the player returns and the En27
    /// enemies start one by one.
    /// </summary>
    public IEnumerator CutScene28()
    {
        C28.GetComponent<Animator>().SetBool("Mo", true);
        yield return new WaitForSeconds(20);
        CanvasCgf.SetActive(true);
        Player.SetActive(true);
        C28.SetActive(false);
        yield return new WaitForSeconds(1);
        // Each enemy waits 1.5 seconds before it starts, so with three enemies the last one moves
        // 20 + 1 + 4.5 = 25.5 seconds after the intro begins.
        foreach (GameObject EN in En27)
        {
            yield return new WaitForSeconds(1.5f);
            EN.GetComponent<WayPoint_Script>().MvMent3();
        }
       
        
        yield return null;
    }

        /// <summary>
        /// Level 0 intro: starts the helicopter flight and holds the heli camera until another
        /// script sets StopHeli.
        /// </summary>
        public IEnumerator HeliFli()
    {
        HeliMovement._inst.MvMent1();
        // Re-checked every frame; helioff then tells other scripts that the flight is over. The
        // convoy starts 0.2 seconds later and the player 0.8 seconds later.
        yield return new WaitUntil(() => StopHeli);
        helioff = true;
        yield return new WaitForSeconds(.2f);
        Convoi.GetComponent<SWS.splineMove>().enabled = true;
        yield return new WaitForSeconds(.6f);
        CanvasCgf.SetActive(true);
        Player.SetActive(true);
        HeliCam.SetActive(false);
        yield return null;
    }

    /// <summary>
    /// Level 1 intro in three stages: the jail opens and the alarm sounds, then after ContinueScene
    /// the car camera shows the first three enemies, then after SceneDone enemies 3 to 6 appear and
    /// play begins. Level2Enemy needs at least seven entries.
    /// </summary>
    public IEnumerator CutScene2()
    {
        yield return new WaitForSeconds(1);
        AudioManagerBG.instance1234.PlayCut();
        yield return new WaitForSeconds(1);
        jail.GetComponent<Animator>().SetBool("Open", true);
        yield return new WaitForSeconds(.7f);
        Alarm1.GetComponent<Animator>().SetBool("alarm",true);
        PrisMoveMent.inst.PMvMent();
        // ContinueScene and SceneDone are never set in this class; the scene stalls here until
        // another script sets them.
        yield return new WaitUntil(() => ContinueScene);
        Level2Enemy[0].SetActive(true);
        Level2Enemy[1].SetActive(true);
        Level2Enemy[2].SetActive(true);
        P1.SetActive(true);
        P2.SetActive(true);
        CarCam.SetActive(true);
        JailCam.SetActive(false);
        yield return new WaitUntil(() => SceneDone);
        Level2Enemy[3].SetActive(true);
        Level2Enemy[4].SetActive(true);
        Level2Enemy[5].SetActive(true);
        Level2Enemy[6].SetActive(true);

        CanvasCgf.SetActive(true);
        Player.SetActive(true);
        CarCam.SetActive(false);
        timepanal.SetActive(true);
        // Uses the 40 seconds stored by the "OK" branch for level 1, so the timer starts only when
        // the player has control.
        m_leftTime = GetInitialTime();
        m_startTimer = true;
        yield return null;

    }
    /// <summary>
    /// Level 18 intro: starts the car drive and gives control back, with the 10 second timer, once
    /// SceneCar1 is set.
    /// </summary>
    public IEnumerator CutScene3()
    {
        En18.GetComponent<CarMov>().CvMent1();
        
        yield return new WaitUntil(() => SceneCar1);
        Player.SetActive(true);
        CarCam1.SetActive(false);
        CanvasCgf.SetActive(true);
        timepanal.SetActive(true);
        m_leftTime = GetInitialTime();
        m_startTimer = true;
        yield return null;

    }
    /// <summary>
    /// Level 19 intro; unlike levels 1 and 18 it starts no timer and only launches the Heli19
    /// flight after SceneHeli1.
    /// </summary>
    public IEnumerator CutScene4()
    {
        yield return new WaitUntil(() => SceneHeli1);
        Player.SetActive(true);
        HeliCam1.SetActive(false);
        CanvasCgf.SetActive(true);
        Heli19.GetComponent<HeliMovement>().MvMent();
        yield return null;

    }

    /// <summary>
    /// Level 10 waits six seconds after the instructions close before the static waypoint mover
    /// starts.
    /// </summary>
    public IEnumerator Level10()
    {
        yield return new WaitForSeconds(6);
        WayPoint_Script.inst.MvMent4();
        yield return null;
    }

    /// <summary>
    /// Shows the result screen and pays out once; the same guard as LevelFailed blocks it after a
    /// failure or a second call.
    /// </summary>
    public void LevelComplete()
    {
        aaai.Pause();
        if (!isComp && !isFail)
        {
            // The unlock runs inside the once-only guard, so a level that already failed unlocks
            // nothing. It advances only when the played level is the highest unlocked one, so
            // replaying older levels unlocks nothing.
            if (PlayerPrefs.GetInt("LevelsUnlocked") == MenuManager.Level_num)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", PlayerPrefs.GetInt("LevelsUnlocked") + 1);
            }
            if (FPSInputController.zoo)
            {
                GunMecanim._inst.Zoominupd();
                FPSInputController.zoo = false;
            }
            // Levels 4, 9, 14 and 17 set the upgrade flag only the first time they are completed,
            // since each marks itself with its own key.
            if (Levelno == 4 && PlayerPrefs.GetInt("Level4") == 0)
            {
                PlayerPrefs.SetInt("UPgrade",1);
                PlayerPrefs.SetInt("Level4",1);
            }
            else if(Levelno == 9 && PlayerPrefs.GetInt("Level9") == 0)
            {
                PlayerPrefs.SetInt("UPgrade",1);
                PlayerPrefs.SetInt("Level9", 1);
            }
            else if(Levelno == 14 && PlayerPrefs.GetInt("Level14") == 0)
            {
                PlayerPrefs.SetInt("UPgrade",1);
                PlayerPrefs.SetInt("Level14", 1);
            }
            else if(Levelno == 17 && PlayerPrefs.GetInt("Level17") == 0)
            {
                PlayerPrefs.SetInt("UPgrade",1);
                PlayerPrefs.SetInt("Level17", 1);
            }
            // EnemyManager's KillCount is indexed by level number, so it needs an entry for every
            // level.
            TarText.text = EnemyManager.inst.KillCount[Levelno].ToString();
            if (HitHeaddd)
            {
                HeadBo = 120;
                HeadText.text = HeadBo.ToString();
            }
            else
            {
                HeadBo = 0;
                HeadText.text = HeadBo.ToString();
            }
            RewardText.text = coinss.ToString();

            // With a headshot the total is 420 + 120 = 540 and without one it is 420; the total is
            // added to the stored "Coins" value.
            Total = coinss + HeadBo;
            int Coin = PlayerPrefs.GetInt("Coins");
            Coin = Coin + Total;
            PlayerPrefs.SetInt("Coins", Coin);
            TotalText.text = Total.ToString();
            LevelComp.SetActive(true);
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                preAdPanel("Comp");
            }
            isComp = true;
        }
    }

    /// <summary>
    /// Maps the caller's label to an ad slot: "Pause" to 0, "Comp" to 1, "Fail" to 2. Any other
    /// label shows nothing.
    /// </summary>
    public void preAdPanel(string action)
    {

        if (action == "Pause")
        {
            StartCoroutine(AdsShow(0));
        }
        else if (action == "Comp")
        {
            StartCoroutine(AdsShow(1));
        }
        else if (action == "Fail")
        {
            StartCoroutine(AdsShow(2));
        }
    }

    /// <summary>
    /// Slots 0 and 1 both request the AdsTypeAndDefaultSetting.Pause variant, and slot 2 requests
    /// the level-failed ad.
    /// </summary>
    IEnumerator AdsShow(int index)
    {
        // Real-time wait, so the delay stays 0.3 seconds while a pause holds the time scale at
        // 0.001.
        yield return new WaitForSecondsRealtime(.3f);
        if (index == 0)
        {
            
            AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.Pause);
        }
        else if (index == 1)
        {
            
            AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.Pause);
        }
        else if (index == 2)
        {
            
            AdsManager.Instance.ShowLevelFailedAds();
        }

    }

    /// <summary>
    /// Level 26 starts five prisoner runners three seconds apart, so the last one moves 12 seconds
    /// after the first; Prisrunner needs at least five entries.
    /// </summary>
    public IEnumerator PrisMv()
    {
        Prisrunner[0].GetComponent<WayPoint_Script>().MvMent3();
        yield return new WaitForSeconds (3);
        Prisrunner[1].GetComponent<WayPoint_Script>().MvMent3();
        yield return new WaitForSeconds(3);
        Prisrunner[2].GetComponent<WayPoint_Script>().MvMent3();
        yield return new WaitForSeconds(3);
        Prisrunner[3].GetComponent<WayPoint_Script>().MvMent3();
        yield return new WaitForSeconds(3);
        Prisrunner[4].GetComponent<WayPoint_Script>().MvMent3();


        yield return null;
    }

}
