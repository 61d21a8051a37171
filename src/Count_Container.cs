using UnityEngine;

/// <summary>
/// Counts containers that enter this trigger. Eight completes the mission with reward entry 14 and
/// level slot 8.
/// </summary>
public class Count_Container : MonoBehaviour
{
    public int Container_Cnt;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The count starts again from 0, so the reward and the level are given once, not on every
        // later frame.
        if (Container_Cnt == 8)
        {
            Container_Cnt = 0;
            Mission_Stuff.Instance.OnCompleted(Mission_Stuff.Instance.dataArray[14].Reward_Amnt);
            Mission_Stuff.Instance.IncLevel(8);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Container"))
        {
            Container_Cnt++;
            // Destroying the container stops it from being counted a second time.
            Destroy(col.gameObject);
        }
    }
}
