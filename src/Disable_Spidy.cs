/*
 * Hides the assigned crosshair object while this object is enabled and shows it again on disable,
 * ignoring any exception raised there.
 */
using UnityEngine;

public class Disable_Spidy : MonoBehaviour {
    public GameObject Spidy_Crosshair;
    // Use this for initialization
    void OnEnable()
    {
        Spidy_Crosshair.SetActive(false);
    }

    void OnDisable()
    {
        try{
            Spidy_Crosshair.SetActive(true);

        }
        catch(System.Exception e){


        }
    }

}
