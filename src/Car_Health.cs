/*
 * Tracks a car's health from 100, applies damage from triggers and gun hits, and shows smoke at 20
 * or below. For the car whose MyParent is tagged Player, trigger hits cost health, and zero or
 * below hides the car, spawns Blast_Obj_Car and reloads the play area three seconds later. Gun
 * kills of other cars count toward daily challenges and raise the police response. A static repair
 * flag and Ads_Display.Car_Health link the player's car to the ad flow.
 */
using UnityEngine;

public class Car_Health : MonoBehaviour
{


    public GameObject Blast_Obj_Car;
    public GameObject SmokeParticle;
    public GameObject MyParent;
    /// <summary>
    /// Set to 100 on each enable. No method clamps it, so it can go below zero.
    /// </summary>
    public int Car_Hlth;
    // Use this for initialization
    void OnEnable()
    {
        Car_Hlth = 100;
        SmokeParticle.SetActive(false);
    }

	// Update is called once per frame
	void Update ()
    {
        // The repair flag is static, and the player's car clears it when it heals.
        if(GoogleMobileAdsDemoScript.CarRepaired && MyParent.tag.Equals("Player"))
        {
            Car_Hlth = 100;
            SmokeParticle.SetActive(false);
            GoogleMobileAdsDemoScript.CarRepaired = false;
        }

        // At 20 or below the smoke shows. For the player's car the health offer opens only while
        // Car_Health is 0, and setting it to -1 keeps the offer from reopening every frame.
        if(Car_Hlth <= 20)
        {
            SmokeParticle.SetActive(true);
            if(Ads_Display.Car_Health == 0 && MyParent.tag.Equals("Player"))
            {
                Ads_Display.Instance.Open_CarHealth_Gainer();
                Ads_Display.Car_Health = -1;
            }
            
        }

        
        
    }

    void OnTriggerEnter(Collider col)
    {
        
        // Only the player's car takes trigger damage. Every trigger entry costs 2 on top of any
        // tag damage, so a Rocket costs 52 and takes 100 down to 48.
        if(MyParent.tag.Equals("Player"))
        {
            if (col.tag.Equals("Blt"))
            {
                Car_Hlth -= 5;
            }
            if (col.tag.Equals("Rocket"))
            {
                Car_Hlth = Car_Hlth - 50;
            }
            if(col.CompareTag("BigBlast"))
            {
                Car_Hlth = Car_Hlth - 70;
            }
           

            Car_Hlth =  Car_Hlth - 2;
            if (Car_Hlth <= 0)
            {
               
                MyParent.SetActive(false);
                Instantiate(Blast_Obj_Car, this.transform.position, this.transform.rotation);             

                Invoke("RstartGame", 3f);
            }
        }
        
    }

    /// <summary>
    /// Deducts the stored BulletDamage preference and spawns the blast at zero or below. It leaves
    /// the car active and adds no challenge or police effects.
    /// </summary>
    public void Shoot_Gun_TerroristCar()
    {
        Car_Hlth = Car_Hlth - PlayerPrefs.GetInt("BulletDamage");

        if (Car_Hlth <= 0)
        {
            Instantiate(Blast_Obj_Car, this.transform.position, this.transform.rotation);
        }
        CancelInvoke("Shoot_Gun_TerroristCar");
    }

    /// <summary>
    /// A gun hit on a car other than the player's. At zero or below it counts challenges, hides
    /// MyParent and spawns the blast. It raises the crime response unless this object is on layer
    /// 12.
    /// </summary>
    public void Shoot_Gun()
    {
        

        Car_Hlth = Car_Hlth - PlayerPrefs.GetInt("BulletDamage");
        if (Car_Hlth  <= 0)
        {
            Hv_Chalng();
            MyParent.SetActive(false);
            Instantiate(Blast_Obj_Car, this.transform.position, this.transform.rotation);
            if(this.transform.gameObject.layer!=12)
            Active_Police();
        }

        CancelInvoke("Shoot_Gun");
    }

    /// <summary>
    /// Works like Shoot_Gun, but returns this object's parent to the PoliceRCC pool instead of
    /// hiding MyParent, and it always raises the crime response.
    /// </summary>
    public void Shoot_Gun_P()
    {
        Car_Hlth = Car_Hlth - PlayerPrefs.GetInt("BulletDamage");
        if (Car_Hlth <= 0)
        {
            Hv_Chalng();
            PathologicalGames.PoolManager.Pools["PoliceRCC"].Despawn(this.gameObject.transform.parent);
            Instantiate(Blast_Obj_Car, this.transform.position, this.transform.rotation);
            Active_Police();
        }

        CancelInvoke("Shoot_Gun");
    }

    /// <summary>
    /// Marks a crime as running, calls the police station, adds one to the crime rate and then
    /// redraws the star display.
    /// </summary>
    void Active_Police()
    {
       Active_Gun.Crime_Running = true;
       Police_Spawner.Instance.Calling_PoliceStation();
       Active_Gun.Crime_Rate++;
       Police_Stars.Instance.Star_Display();

       CancelInvoke("Active_Police");
    }

    void RstartGame()
    {
        NextScene.Instance.GoTo_PlayArea();
        CancelInvoke("RstartGame");
    }

    /// <summary>
    /// Counts this kill toward each active challenge whose keyword is in MyParent's name. The
    /// counters are static. Ambulance completes at exactly 2, Bus at exactly 3 and Limo at exactly
    /// 2, while Police completes once its count passes 2. Completion clears the active flag, stores
    /// -1 under the challenge's key and passes the index to Daily_Challenge.
    /// </summary>
    void Hv_Chalng()
    {
        if (Task_List.Instance.active_3)
        {
            if (MyParent.name.Contains("Ambulance"))
            {
                Task_List.AmbulanceCnt = Task_List.AmbulanceCnt + 1;
                if (Task_List.AmbulanceCnt == 2)
                {
                    Debug.Log("3_Done");
                    Task_List.Instance.active_3 = false;
                    PlayerPrefs.SetInt("3_F_M", -1);
                    Daily_Challenge.Instance.CheckAndStart(3);
                }
            }
        }
        if (Task_List.Instance.active_7)
        {
            if (MyParent.name.Contains("Bus"))
            {
                Task_List.BusCnt = Task_List.BusCnt + 1;
                if (Task_List.BusCnt == 3)
                {
                    Debug.Log("7_Done");
                    Task_List.Instance.active_7 = false;
                    PlayerPrefs.SetInt("7_F_M", -1);
                    Daily_Challenge.Instance.CheckAndStart(7);
                }
            }
        }
        if (Task_List.Instance.active_8)
        {
            if (MyParent.name.Contains("Limo"))
            {
                Task_List.LimoCnt = Task_List.LimoCnt + 1;
                if (Task_List.LimoCnt == 2)
                {
                    Debug.Log("8_Done");
                    Task_List.Instance.active_8 = false;
                    PlayerPrefs.SetInt("8_F_M", -1);
                    Daily_Challenge.Instance.CheckAndStart(8);
                }
            }
        }
        if (Task_List.Instance.active_9)
        {
            if (MyParent.name.Contains("Police"))
            {
                Task_List.PoliceCnt = Task_List.PoliceCnt + 1;
                if (Task_List.PoliceCnt > 2)
                {
                    Debug.Log("9_Done");
                    Task_List.Instance.active_9 = false;
                    PlayerPrefs.SetInt("9_F_M", -1);
                    Daily_Challenge.Instance.CheckAndStart(9);
                }
            }
        }
    }

   
}
