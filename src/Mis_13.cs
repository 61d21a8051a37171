using UnityEngine;

public class Mis_13 : MonoBehaviour
{
    public GameObject Cam;
    // Set on the first arrival, so another collider of the same car, or a second entry, does not
    // schedule the completion again.
    private bool arrived;

    void OnTriggerEnter(Collider col)
    {
        // Matched by a substring of the name, not by tag.
        if (!arrived && col.name.Contains("BF123"))
        {
            arrived = true;
            Cam.SetActive(true);
            // Completes 10 seconds later with reward entry 12 and level slot 7.
            Invoke("Completed", 10f);
        }
    }

    void Completed()
    {
        Mission_Stuff.Instance.OnCompleted(Mission_Stuff.Instance.dataArray[12].Reward_Amnt);
        Mission_Stuff.Instance.IncLevel(7);
    }
}
