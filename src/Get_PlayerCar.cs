/*
 * Switches the player between being on foot and driving a car. Active_PlayerCar hides a world car
 * and spawns the chosen player car prefab in its place, while Get_SameCar reuses an existing car;
 * both enable the car camera and canvas, hide the on-foot player, camera and canvases, parent
 * player and camera to the car, tag it Player and retarget the minimap. Deactive_PlayerCar undoes
 * these steps, and the static assign_car_fist flag records which mode is active.
 */
using UnityEngine;

public class Get_PlayerCar : MonoBehaviour
{
    public Animation FadingObj;
    public GameObject Player_MainCam;
    public GameObject MainPlayer;
    public GameObject CFCanvas,MainCanvas;
    public Opsive.ThirdPersonController.CharacterHealth MyHlth;
    public Activating_Mission Active_Missn;

    public GameObject NextItemBtn,FireBtn;
    
    public GameObject RCC_Camera;
    public RCC_Camera RCC_Camera_sc;
    public GameObject RCC_Canvas;
    public GameObject CarEnter_Btn;

    public Transform Currnt_Car;
    public Transform[] All_PlayerCars;

    public Transform Player_Arrow;
    Vector3 Selected_Pos;
    Quaternion Selected_Rot;

    public Opsive.ThirdPersonController.ShootableWeapon Sniper;
    public GameObject Sniper_Projectile;

    public static bool assign_car_fist = false;
    private static Get_PlayerCar instance;
    public static Get_PlayerCar Instance
    {
        get { return instance; }
    }
	void Awake ()
	{
		// First we check if there are any other instances conflicting
		if (instance != null && instance != this) {
			// If that is the case, we destroy other instances
			Destroy (gameObject);
			return;
		}
            
		// Here we save our singleton instance
		instance = this;

	}
    public void Active_PlayerCar(GameObject Selected_Car, int Selected_No, int Car_hlth)
    {
        Selected_Pos = Selected_Car.transform.position;
        Selected_Rot = Selected_Car.transform.rotation;
        Selected_Car.SetActive(false);
        // The new car spawns one unit higher; for example, a car at (10, 0, 5) gives a spawn point
        // of (10, 1, 5).
        Vector3 New_Pos = new Vector3(Selected_Car.transform.position.x, Selected_Car.transform.position.y + 1f, Selected_Car.transform.position.z);
        // Selected_No must be a valid index into All_PlayerCars; the new car keeps the hidden
        // car's rotation.
        Currnt_Car = Instantiate(All_PlayerCars[Selected_No], New_Pos, Selected_Car.transform.rotation) as Transform;

        RCC_CarControllerV3 Current_Car=Currnt_Car.GetComponent<RCC_CarControllerV3>();

        // GetInt returns 0 for a key that was never saved, and that 0 is passed on as the limit.
        RCC_Customization.SetMaximumSpeed(Current_Car, PlayerPrefs.GetInt("CarSpeed"));
        RCC_Customization.SetMaximumTorque(Current_Car, PlayerPrefs.GetInt("CarTorque"));


        RCC_Camera.SetActive(true);
        RCC_Camera_sc.SetPlayerCar(Currnt_Car.gameObject);        
        RCC_Canvas.SetActive(true);
        MainPlayer.SetActive(false);
        Player_MainCam.SetActive(false);
        CanVas_OverLap.Instance.Cf_CanVsObj.enabled=false;
        MainCanvas.SetActive(false);
        // Once parented, the hidden player and camera travel with the car, so unparenting them
        // later leaves them where the car stopped.
        MainPlayer.transform.parent = Currnt_Car.transform;
        Player_MainCam.transform.parent = Currnt_Car.transform;
        
        Currnt_Car.GetComponentInChildren<Car_Health>().Car_Hlth =Car_hlth;
        Currnt_Car.tag = ("Player");
        CarEnter_Btn.SetActive(false);
        assign_car_fist = true;
        bl_MiniMap.Instance.m_Target = Currnt_Car.gameObject;
        CancelInvoke("Active_PlayerCar");
    }
    
    public void Deactive_PlayerCar()
    {
        MainPlayer.transform.parent = null;
        Player_MainCam.transform.parent = null;
        RCC_Camera.SetActive(false);
        RCC_Camera_sc._playerCar = null;
        RCC_Canvas.SetActive(false);
        MainPlayer.SetActive(true);
        Player_MainCam.SetActive(true);
        CanVas_OverLap.Instance.Cf_CanVsObj.enabled=true;
        MainCanvas.SetActive(true);
        assign_car_fist = false;
        ResetPlayerPos();
        // The car untagged and disabled here is Car_Out's current car, not Currnt_Car.
        Car_Out.Instance.Curnt_PlayerCar.tag = ("Untagged");
        Car_Out.Instance.Curnt_PlayerCar.GetComponent<RCC_CarControllerV3>().enabled=false;
        bl_MiniMap.Instance.m_Target = MainPlayer;
        CancelInvoke("Deactive_PlayerCar");
    }

	public void Get_SameCar(GameObject Selected_Car){
		RCC_Camera.SetActive(true);
		RCC_Camera_sc.SetPlayerCar(Selected_Car);        
		RCC_Canvas.SetActive(true);
		MainPlayer.SetActive(false);
		Player_MainCam.SetActive(false);
		CanVas_OverLap.Instance.Cf_CanVsObj.enabled=false;
		MainCanvas.SetActive(false);
		MainPlayer.transform.parent = Selected_Car.transform;
		Player_MainCam.transform.parent = Selected_Car.transform;
		CarEnter_Btn.SetActive(false);
		assign_car_fist = true;
		Selected_Car.tag = ("Player");
		bl_MiniMap.Instance.m_Target = Selected_Car;
		CancelInvoke("Get_SameCar");
	}

    public void ChangeArrow_Parent()
    {
        // Currnt_Car is set only by Active_PlayerCar.
        Player_Arrow.parent = Currnt_Car;
    }

    public void ChangeArrow_ReSetParent()
    {
        Player_Arrow.parent = MainPlayer.transform;
    }

    void ResetPlayerPos()
    {
        // Keeps only the yaw; for example, angles (12, 90, -5) become (0, 90, 0), so the player
        // stands upright after leaving a tilted car.
        MainPlayer.transform.localEulerAngles = new Vector3(0f, MainPlayer.transform.localEulerAngles.y, 0f);
    }
    /// <summary>
    /// Swapping m_Projectile between Sniper_Projectile and null changes what the sniper weapon
    /// fires.
    /// </summary>
    public void SetProjectile()
    {
        Sniper.m_Projectile = Sniper_Projectile;
    }
    public void NullProjectiles()
    {
        Sniper.m_Projectile = null;
    }
}
