using System;
using UnityEngine;

/// <summary>
/// Singleton: a duplicate destroys its own GameObject.
/// </summary>
public class Car_Out : MonoBehaviour {
    public GameObject CarOut_Btn;
    public RCC_Camera Rcc_Cam_Sc;
    public Get_PlayerCar Get_PCAR;
    public Transform Curnt_PlayerCar;
    RCC_CarControllerV3 Rcc_V3;
    bool carAssigned = false;
    public static Car_Out Instance { get { return instance; } }
    private static Car_Out instance = null;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
        }
    }
    
    // Use this for initialization
    void OnEnable ()
    {
        carAssigned = false;
        // The player car is read from the RCC camera 0.5 s after enable. Until then carAssigned keeps
        // Update away from Rcc_V3, which is unassigned on the first enable.
        Invoke("Assign_PlayerCar", 0.5f);
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (carAssigned)
        {
            // Below 5 shows the exit button and above 5 hides it. Exactly 5 leaves it as it is.
            if (Rcc_V3.speed < 5f && !CarOut_Btn.activeInHierarchy)
            {
                CarOut_Btn.SetActive(true);
            }

            if (Rcc_V3.speed > 5f && CarOut_Btn.activeInHierarchy)
            {
                CarOut_Btn.SetActive(false);
            }
        }
       
	}

    void Assign_PlayerCar()
    {
        Curnt_PlayerCar = Rcc_Cam_Sc.playerCar;
        Rcc_V3 = Curnt_PlayerCar.GetComponent<RCC_CarControllerV3>();
        Rcc_V3.enabled = true;
        carAssigned = true;
        CancelInvoke("Assign_PlayerCar");
    }

    /// <summary>
    /// Untagging stops Player tag checks from matching this car. Any exception ends the exit and
    /// the remaining steps are skipped.
    /// </summary>
    public void CarExit_Btn()
    {
        try
        {
            if (Curnt_PlayerCar != null)
                Curnt_PlayerCar.tag = "Untagged";
            Rcc_V3.enabled = false;
            Get_PCAR.Deactive_PlayerCar();
            CarOut_Btn.SetActive(false);
        }catch(Exception) {}

    }
}
