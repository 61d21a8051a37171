/*
 * Each frame, shows the crane control UI while the parent object is tagged Player and hides it
 * otherwise, calling SetActive only when the state has to change.
 */
using UnityEngine;

public class CraneControls : MonoBehaviour
{
    public GameObject MyParent;
    public GameObject Crane_Controls;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Any exception thrown here is caught and ignored.
        try
        {
            if ((MyParent.CompareTag("Player")) && (!Crane_Controls.activeSelf))
            {
                Crane_Controls.SetActive(true);
            }
            else if ((!MyParent.CompareTag("Player")) && (Crane_Controls.activeSelf))
            {
                Crane_Controls.SetActive(false);
            }
        }
        catch (System.Exception)
        {

        }
    }
}
