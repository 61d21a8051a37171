/*
 * Picks up to three daily tasks from ten slots, whose PlayerPrefs keys are "0_F_M" to "9_F_M", and
 * shows them with their collect buttons. Start compares today's date with the saved one. On a new
 * day it draws new tasks, resets the daily flags and saves the date. On the same day it reloads
 * the saved picks. Task texts come from Task_List. CheckAndStart, Collect_N and Coll_N_1 store
 * flags that checkEveryTime reads back to start animations and swap buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class Daily_Challenge : MonoBehaviour
{
    private static Daily_Challenge instance = null;
    public static Daily_Challenge Instance
    {
        get
        {
            return instance;
        }
    }

    public int MyRange;
    public Text[] Daily_Tasks;
    public Animation[] Collect_Anim;
    public GameObject Org_CollectBtn1, Dup_CollectBtn1, Org_CollectBtn2, Dup_CollectBtn2, Org_CollectBtn3, Dup_CollectBtn3;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        else
        {
            instance = this;
        }
    }

    void Start()
    {
        // A missing date reads as an empty string, which never equals a formatted date, so the
        // first run counts as a new day.
        if (PlayerPrefs.GetString("Chlng_Date") != System.DateTime.Today.ToString("yyyy/MM/dd"))
        {
            // AssignTask marks each pick as 10 so that one draw cannot repeat a slot. ChngeDate,
            // called straight after, turns every 10 back to 0, so those marks do not last past
            // Start.
            AssignTask();
            ChngeDate();
            PlayerPrefs.SetString("Chlng_Date", System.DateTime.Today.ToString("yyyy/MM/dd"));

        }
        else
        {
            NormalAssign();
        }

        // The buttons are shown after a new day's ChngeDate has closed yesterday's duplicates.
        checkEveryTime();

    }

    void ChngeDate()
    {
        // Each new day closes the duplicate collect buttons that Coll_N_1 opened on the previous
        // day.
        PlayerPrefs.SetInt("Dup_Open1", -1);
        PlayerPrefs.SetInt("Dup_Open2", -1);
        PlayerPrefs.SetInt("Dup_Open3", -1);

        // changing Values
        for (int i = 0; i < 10; i++)
        {
            string key = i + "_F_M";
            // Slot values: 0 means drawable, 10 means drawn and -1 means closed for good. Only 10
            // is reset, so closed slots stay out of every draw.
            if (PlayerPrefs.GetInt(key) == 10)
            {
                PlayerPrefs.SetInt(key, 0);
            }
        }
    }

    void Update()
    {

    }

    void NormalAssign()
    {
        // A missing pick index reads as 0, so slot "0_F_M" is shown.
        Daily_Tasks[0].text = Task_List.Instance.Get_New_Task(PlayerPrefs.GetInt("TodaysChlnge_F0") + "_F_M");
        Daily_Tasks[0].GetComponent<Localize>().SetTerm(Daily_Tasks[0].text);

        Daily_Tasks[1].text = Task_List.Instance.Get_New_Task(PlayerPrefs.GetInt("TodaysChlnge_F1") + "_F_M");
        Daily_Tasks[1].GetComponent<Localize>().SetTerm(Daily_Tasks[1].text);

        Daily_Tasks[2].text = Task_List.Instance.Get_New_Task(PlayerPrefs.GetInt("TodaysChlnge_F2") + "_F_M");
        Daily_Tasks[2].GetComponent<Localize>().SetTerm(Daily_Tasks[2].text);
    }

    void AssignTask()
    {
        // Example: if 8 of the 10 slots hold -1, MyRange is 2. Then only Daily_Tasks[0] and [1]
        // are filled, and [2] keeps its previous text.
        int closedCount = 0;
        for (int i = 0; i < 10; i++)
        {
            string key = i + "_F_M";
            if (PlayerPrefs.GetInt(key) == -1)
            {
                closedCount++;
            }
        }
        MyRange = 10 - closedCount;

        if (MyRange >= 3)
        {
            MyRange = 3;
        }


        for (int i = 0; i < MyRange; i++)
        {
            DrawTask(i);
        }
    }

    void DrawTask(int i)
    {
        // The integer overload excludes the maximum, so a is 0 to 9, which matches the ten keys.
        int a = Random.Range(0, 10);
        string key = a + "_F_M";
        if (PlayerPrefs.GetInt(key) == 0)
        {
            // The slot index is saved so that NormalAssign can rebuild the same list later today.
            PlayerPrefs.SetInt("TodaysChlnge_F" + i, a);

            Daily_Tasks[i].text = Task_List.Instance.Get_New_Task(a + "_F_M");
            Daily_Tasks[i].GetComponent<Localize>().SetTerm(Daily_Tasks[i].text);

            PlayerPrefs.SetInt(key, 10);
        }
        else if (PlayerPrefs.GetInt(key) == 10 || PlayerPrefs.GetInt(key) == -1)
        {
            // A drawn or closed slot is redrawn by recursion. Any value other than 0, 10 or -1
            // leaves position i unfilled.
            DrawTask(i);
        }

    }

    public void CheckAndStart(int No_Get)
    {
        // The comparison uses task texts, not indexes. Any of today's three tasks whose text
        // equals task No_Get's text gets its reward flag set.
        if (Task_List.Instance.Get_New_Task(PlayerPrefs.GetInt("TodaysChlnge_F0") + "_F_M").Equals(Task_List.Instance.Get_New_Task((No_Get) + "_F_M")))
        {
            // Call Collect Reward
            Collect_1(-1);
        }

        if (Task_List.Instance.Get_New_Task(PlayerPrefs.GetInt("TodaysChlnge_F1") + "_F_M").Equals(Task_List.Instance.Get_New_Task((No_Get) + "_F_M")))
        {
            // Call Collect Reward
            Collect_2(-1);
        }

        if (Task_List.Instance.Get_New_Task(PlayerPrefs.GetInt("TodaysChlnge_F2") + "_F_M").Equals(Task_List.Instance.Get_New_Task((No_Get) + "_F_M")))
        {
            // Call Collect Reward
            Collect_3(-1);
        }
    }

    void checkEveryTime()
    {
        // Game time is set back to normal speed each time this screen starts.
        Time.timeScale = 1.0f;

        // -1 is the value that CheckAndStart passes to Collect_N. This only enables animations and
        // never disables them.
        if (PlayerPrefs.GetInt("Anim_1") == -1)
        {
            Collect_Anim[0].enabled = true;
        }
        if (PlayerPrefs.GetInt("Anim_2") == -1)
        {
            Collect_Anim[1].enabled = true;
        }
        if (PlayerPrefs.GetInt("Anim_3") == -1)
        {
            Collect_Anim[2].enabled = true;
        }

        // Only the value 1, set by Coll_N_1, swaps in the duplicate. The reset value -1 leaves the
        // buttons as they are in the scene.
        if (PlayerPrefs.GetInt("Dup_Open1") == 1)
        {
            Org_CollectBtn1.SetActive(false);
            Dup_CollectBtn1.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Dup_Open2") == 1)
        {
            Org_CollectBtn2.SetActive(false);
            Dup_CollectBtn2.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Dup_Open3") == 1)
        {
            Org_CollectBtn3.SetActive(false);
            Dup_CollectBtn3.SetActive(true);
        }
    }

    public void Collect_1(int b)
    {
        // ChngeDate does not reset this flag, so it carries over to the next day.
        PlayerPrefs.SetInt("Anim_1", b);
    }
    public void Collect_2(int b)
    {
        PlayerPrefs.SetInt("Anim_2", b);
    }
    public void Collect_3(int b)
    {
        PlayerPrefs.SetInt("Anim_3", b);
    }

    // To activate another collect button
    public void Coll_1_1()
    {
        // Takes effect the next time checkEveryTime runs, which is at Start.
        PlayerPrefs.SetInt("Dup_Open1", 1);
    }
    public void Coll_2_1()
    {
        PlayerPrefs.SetInt("Dup_Open2", 1);
    }
    public void Coll_3_1()
    {
        PlayerPrefs.SetInt("Dup_Open3", 1);
    }

}
