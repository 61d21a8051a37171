/*
 * When at least one terrorist kill is counted, completion is scheduled after 3 seconds: it pays
 * dataArray[15]'s reward and raises level 8.
 */
using UnityEngine;

public class M16_Video : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        if (Mission_Stuff.TrrorKillCnt >= 1)
        {
            Invoke("Completed", 3f);
        }
    }

    void Completed()
    {
        Mission_Stuff.Instance.OnCompleted(Mission_Stuff.Instance.dataArray[15].Reward_Amnt);
        Mission_Stuff.Instance.IncLevel(8);
        CancelInvoke("Completed");
    }
}
