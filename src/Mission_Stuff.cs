/*
 * Runs the mission lifecycle as a scene-wide singleton. StartMission spawns the prefab of
 * dataArray entry no-1, loads its countdown and shows the timer. Update counts down, offers extra
 * time once at 20 seconds and fails the mission at zero. MissionFailed and OnCompleted stop the
 * timer, remove the spawned mission and set the restart flag. Completion also adds to saved
 * progress, pays the reward and pauses the game. IncLevel counts each mission activation once, and
 * CheckAllSkill swaps in the second mission set once enough missions are done.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Mission_Stuff : MonoBehaviour
{
    /// <summary>
    /// Pairs the first mission set with the set that replaces it once enough missions are
    /// completed.
    /// </summary>
    [System.Serializable]
    public class SetOfMission
    {
        public GameObject OldMission;
        public GameObject NewMissions;
    }

    /// <summary>
    /// One entry per mission, holding its prefab, its countdown in seconds and its reward.
    /// StartMission reads index no-1, and other scripts read Reward_Amnt at fixed indexes.
    /// </summary>
    [System.Serializable]
    public class Mission_Time
    {
        public GameObject Mission;
        public float Timer;
        public int Reward_Amnt;
    }

    public SetOfMission[] SetMissionSeq;
    public Mission_Time[] dataArray;
    /// <summary>
    /// The spawned mission instance, destroyed on failure or completion.
    /// </summary>
    private GameObject Curnt_Misn;

    public GameObject YouWin_Alert;
    public GameObject TimeLeft_Alert;
    public Text Money_Paisa;
    public GameObject Arrow;
    public GameObject Money_Anim;
    public Text Anim_txt;
    public Text timerLabel;
    /// <summary>
    /// Seconds left on the current countdown.
    /// </summary>
    public float time;
    /// <summary>
    /// Set by StartMission; cleared by TimerOff, by failure and by completion.
    /// </summary>
    private bool StartTimer;
    /// <summary>
    /// Static, so other scripts can check for an active mission; true from StartMission until
    /// failure or completion.
    /// </summary>
    public static bool misn_running = false;
    /// <summary>
    /// Kills counted in the current attempt; reset at start, on failure and on completion, and
    /// compared with 4 in Chk_Terror.
    /// </summary>
    public static int TrrorKillCnt;

    private static Mission_Stuff instance;
    public static Mission_Stuff Instance { get { return instance; } }

    void Awake()
    {
        if ((instance != null) && (instance != this))
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        StartTimer = false;
        misn_running = false;
        Display_Money_UI();

        TrrorKillCnt = 0;
        // After 3 seconds, shows the first or the second mission set based on the saved completion
        // count.
        StartCoroutine("CheckAllSkill");
    }

    // Update is called once per frame
    void Update()
    {
        // Once 8 or more completions are saved, CheckAllSkill is started again on every frame.
        if (PlayerPrefs.GetInt("Final_Level_1_20") >= 8)
        {
            StartCoroutine("CheckAllSkill");
        }
        if (StartTimer)
        {
            time -= Time.deltaTime;

            // Example: time 125.7 gives minutes 2.095 and seconds 5.7, shown after truncation as
            // "2 : 5" with no zero padding.
            float minutes = time / 60f;
            float seconds = time % 60f;
            timerLabel.text = ((int)minutes) + " : " + ((int)seconds);
            // The extra-time offer runs when Time_Add is 0, and setting it to -1 keeps it from
            // repeating while it stays at -1.
            if (time <= 20f)
            {
                if (Ads_Display.Time_Add == 0)
                {
                    Ads_Display.Instance.Add_Time();
                    Ads_Display.Time_Add = -1;
                }
                
            }
            // At zero, the mission fails, the extra canvases close, the time-out alert shows and
            // timeScale 0 pauses the game.
            if (time <= 0f)
            {
                Debug.Log("Time Left");
                MissionFailed();
                CanVas_OverLap.Instance.Close_ExtraCnVs();
                TimeLeft_Alert.SetActive(true);
                Time.timeScale = 0f;
            }
        }
    }

    public void TimerOff()
    {
        // Stops the countdown and hides the label text without failing the mission.
        StartTimer = false;
        timerLabel.enabled = false;
    }


    //-----Start Missions----
    public void StartMission(int no)
    {

        // Numbers 1 to 20 map to dataArray[no-1]; any other number marks a mission as running but
        // spawns nothing and starts no timer. Example: no 7 loads dataArray[6].Timer and spawns
        // its prefab. Missions 5, 7, 9, 10, 11, 13, 19 and 20 leave the arrow as it was.
        Get_PlayerCar.Instance.Active_Missn.NotInterested();
        misn_running = true;
        ResetVars.Instance.My_No = no;
        if (no == 1)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[0].Timer;
            StartTimer = true;
            Arrow.SetActive(true);
            Curnt_Misn = Instantiate(dataArray[0].Mission) as GameObject;
        }
        else if (no == 2)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[1].Timer;
            StartTimer = true;
            Arrow.SetActive(true);
            Curnt_Misn = Instantiate(dataArray[1].Mission) as GameObject;
        }
        else if (no == 3)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[2].Timer;
            StartTimer = true;
            Arrow.SetActive(true);
            Curnt_Misn = Instantiate(dataArray[2].Mission) as GameObject;
        }
        else if (no == 4)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[3].Timer;
            StartTimer = true;
            Arrow.SetActive(true);
            Curnt_Misn = Instantiate(dataArray[3].Mission) as GameObject;
        }
        else if (no == 5)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[4].Timer;
            StartTimer = true;
            Curnt_Misn = Instantiate(dataArray[4].Mission) as GameObject;
        }
        else if (no == 6)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[5].Timer;
            StartTimer = true;
            Arrow.SetActive(true);
            Curnt_Misn = Instantiate(dataArray[5].Mission) as GameObject;
        }
        else if (no == 7)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[6].Timer;
            StartTimer = true;
            Curnt_Misn = Instantiate(dataArray[6].Mission) as GameObject;
        }
        else if (no == 8)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[7].Timer;
            StartTimer = true;
            Arrow.SetActive(true);
            Curnt_Misn = Instantiate(dataArray[7].Mission) as GameObject;
        }
        else if (no == 9)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[8].Timer;
            StartTimer = true;
            Curnt_Misn = Instantiate(dataArray[8].Mission) as GameObject;
        }
        else if (no == 10)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[9].Timer;
            StartTimer = true;
            Curnt_Misn = Instantiate(dataArray[9].Mission) as GameObject;
        }
        else if (no == 11)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[10].Timer;
            StartTimer = true;
            Curnt_Misn = Instantiate(dataArray[10].Mission) as GameObject;
        }
        else if (no == 12)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[11].Timer;
            StartTimer = true;
            Arrow.SetActive(true);
            Curnt_Misn = Instantiate(dataArray[11].Mission) as GameObject;
        }
        else if (no == 13)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[12].Timer;
            StartTimer = true;
            Curnt_Misn = Instantiate(dataArray[12].Mission) as GameObject;
        }
        else if (no == 14)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[13].Timer;
            StartTimer = true;
			Arrow.SetActive(true);
            Curnt_Misn = Instantiate(dataArray[13].Mission) as GameObject;
        }
        else if (no == 15)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[14].Timer;
            StartTimer = true;
            Arrow.SetActive(true);
            Curnt_Misn = Instantiate(dataArray[14].Mission) as GameObject;
        }
        else if (no == 16)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[15].Timer;
            StartTimer = true;
            Arrow.SetActive(true);
            Curnt_Misn = Instantiate(dataArray[15].Mission) as GameObject;
        }
        else if (no == 17)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[16].Timer;
            StartTimer = true;
            Arrow.SetActive(true);
            Curnt_Misn = Instantiate(dataArray[16].Mission) as GameObject;
        }
        else if (no == 18)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[17].Timer;
            StartTimer = true;
            Arrow.SetActive(true);
            Curnt_Misn = Instantiate(dataArray[17].Mission) as GameObject;
        }
        else if (no == 19)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[18].Timer;
            StartTimer = true;
            Curnt_Misn = Instantiate(dataArray[18].Mission) as GameObject;
        }
        else if (no == 20)
        {
            timerLabel.gameObject.SetActive(true);
            time = dataArray[19].Timer;
            StartTimer = true;
            Curnt_Misn = Instantiate(dataArray[19].Mission) as GameObject;
        }
    }

    //---Mission Fail----
    public void MissionFailed()
    {
        // Other scripts call this when a mission is lost.
        Debug.Log("Mission Failed");
        misn_running = false;
        timerLabel.gameObject.SetActive(false);
        StartTimer = false;
        Arrow.SetActive(false);
        // While saved M3 is 0, the mission object stays for 6 more seconds before it is removed;
        // otherwise it is removed at once.
        if (PlayerPrefs.GetInt("M3") == 0)
        {
            Destroy(Curnt_Misn, 6f);
        }
        else
        {
            Destroy(Curnt_Misn);
        }
        // Flags a restart and clears the active-mission flags, as Missions_Chats.CancelMission
        // does, and the kill count for the next attempt.
        Activating_Mission.RestartMission = true;
        // Clears one flag per dataArray entry, so Activating_Mission.M needs at least
        // dataArray.Length entries.
        for (int a = 0; a < dataArray.Length; a++)
        {
            Activating_Mission.M[a] = false;
        }
        TrrorKillCnt = 0;
    }

    /// <summary>
    /// Same teardown as MissionFailed but without the log and without clearing the
    /// Activating_Mission.M flags. This lets an IncLevel call made after OnCompleted still count
    /// the mission that just finished.
    /// </summary>
    void MissionFailed_()
    {
        misn_running = false;
        timerLabel.gameObject.SetActive(false);
        StartTimer = false;
        Arrow.SetActive(false);
        if (PlayerPrefs.GetInt("M3") == 0)
        {
            Destroy(Curnt_Misn, 6f);
        }
        else
        {
            Destroy(Curnt_Misn);
        }
        Activating_Mission.RestartMission = true;
        TrrorKillCnt = 0;
    }

    //----Mission Success----
    public void OnCompleted(int amnt)
    {
        // Skipped entirely when time is exactly 1. Otherwise both saved counters rise by one, the
        // mission is torn down, the win alert shows and the game is paused before the reward is
        // paid.
        if (time != 1f)
        {
            misn_running = false;
            PlayerPrefs.SetInt("Final_Level_1_20", PlayerPrefs.GetInt("Final_Level_1_20") + 1);
            PlayerPrefs.SetInt("LevelSkills", PlayerPrefs.GetInt("LevelSkills") + 1);
            Activating_Mission.RestartMission = true;
            TrrorKillCnt = 0;
            Destroy(Curnt_Misn);
            Display_Money_UI();
            MissionFailed_();
            CanVas_OverLap.Instance.Close_ExtraCnVs();
            YouWin_Alert.SetActive(true);
            // Invoke and WaitForSeconds run on scaled time, so the money refresh, the popup hide
            // and CheckAllSkill wait until timeScale is raised again.
            Time.timeScale = 0f;
            SetMoney(amnt);
            StartCoroutine("CheckAllSkill");
        }
    }

    public void SetMoney(int amnt)
    {
        Anim_txt.enabled = true;
        Anim_txt.text = "$ " + amnt;
        Money_Anim.SetActive(true);
        // The reward is saved at once; ReAdded refreshes the shown total after 0.7 s, and
        // ResetMoney hides the popup after 1.22 s.
        PlayerPrefs.SetInt("Money_Paisa", amnt + PlayerPrefs.GetInt("Money_Paisa"));
        Invoke("ReAdded", 0.7f);
        Invoke("ResetMoney", 1.22f);
    }

    void ResetMoney()
    {
        Money_Anim.SetActive(false);
        CancelInvoke("ResetMoney");
    }

    public void ReAdded()
    {
        Money_Paisa.text = PlayerPrefs.GetInt("Money_Paisa").ToString();
        CancelInvoke("ReAdded");
    }

    void Display_Money_UI()
    {
        Money_Paisa.text = PlayerPrefs.GetInt("Money_Paisa").ToString();
    }

    //--Increment Mission Array ---
    public void IncLevel(int no)
    {
        // Each activation is counted once: saved M<no> rises by one only while flag no is set, and
        // the flag is then cleared. Example: with M3 at 1 and flag 3 set, IncLevel(3) saves 2, and
        // a second call changes nothing.
        if (Activating_Mission.M[no])
        {
            PlayerPrefs.SetInt("M" + no, PlayerPrefs.GetInt("M" + no) + 1);
            Activating_Mission.M[no] = false;
        }
    }

    public void Chk_Terror()
    {
        // With 4 or more kills: while saved M4 is 1, mission 4 completes after 3 seconds;
        // otherwise, when M10 is 1, mission 10 completes at once with the reward of dataArray[19].
        // M4 is checked first.
        if (PlayerPrefs.GetInt("M4") == 1)
        {
            if (TrrorKillCnt >= 4)
            {
                Invoke("AfterSecCall", 3f);
            }
        }
        else if (PlayerPrefs.GetInt("M10") == 1)
        {
            if (TrrorKillCnt >= 4)
            {
                OnCompleted(dataArray[19].Reward_Amnt);
                IncLevel(10);
            }
        }
    }

    void AfterSecCall()
    {
        // Completes mission 4 with the reward of dataArray[7] and advances saved M4.
        OnCompleted(dataArray[7].Reward_Amnt);
        IncLevel(4);
        CancelInvoke("AfterSecCall");
    }

    IEnumerator CheckAllSkill()
    {
        yield return new WaitForSeconds(3f);
        // At exactly 8 completions this first branch applies and keeps the first set; the second
        // set appears only from 9 on.
        if (PlayerPrefs.GetInt("Final_Level_1_20") <= 8)
        {
            SetMissionSeq[0].OldMission.SetActive(true);
            SetMissionSeq[0].NewMissions.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Final_Level_1_20") >= 8)
        {
            SwapMissionSet(0);
        }
        StopCoroutine("CheckAllSkill");
    }

    void SwapMissionSet(int no)
    {
        // Hides OldMission and shows NewMissions of entry no.
        SetMissionSeq[no].OldMission.SetActive(false);
        SetMissionSeq[no].NewMissions.SetActive(true);
    }

}
