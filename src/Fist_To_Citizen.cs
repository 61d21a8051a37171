/*
 * Runs a pooled pedestrian. It walks a path through navMove and a NavMeshAgent, reacts to punches,
 * blasts and bullets, and dies, despawns and drops money. Punches deduct PunchDamageAmnt and
 * bullets deduct BulletDamage. Reaching zero runs No_Health, which raises the police response,
 * plays the death animation and sound, and schedules Destroy five seconds later. Type2 citizens
 * fight back through PST_Fighter, and Type3 citizens set GameOver when chased. Flags such as
 * GameOver, Chase and run are static, so all citizens share them, and enabling any citizen resets
 * them. Triggers tagged R2 and R3 make a citizen whose run is 1 reroute or sprint.
 */
using UnityEngine;
using System.Collections;
using System;
using SWS;


public class Fist_To_Citizen : MonoBehaviour {

    /// <summary>
    /// Starts at 100 on each enable. With a punch damage of 25, four punches bring it to 0 and kill
    /// the citizen.
    /// </summary>
    public int his_Health = 100;
    public GameObject CitizenBlood;
    public bool retrn;    
    /// <summary>
    /// Awake turns Type2 on whenever Type3 is set, so a Type3 citizen also gets the Type2 attack
    /// response.
    /// </summary>
    public bool Type2, Type3;
    /// <summary>
    /// Set when the citizen dies. The reactions check it so that death runs only once until the
    /// next enable.
    /// </summary>
    public bool Kill = false;
    /// <summary>
    /// These flags are static and shared by every citizen, and OnEnable of any citizen clears them.
    /// </summary>
    public static bool GameOver;
    public static bool Chase;
    public static bool crime_occure;
    public int KillCnt;
    int faiz = 4;
    int altPathNo;
    public int a11 = -1;
    public GameObject BloodFXParticle;
    public Transform Money_Prefeb;
    public Transform BindHips;
    public AudioClip[] DiffDeathSound;
    public AudioClip ReactSound;
    /// <summary>
    /// Static. The R2 and R3 reactions act only while it is 1, and death and status resets put it
    /// back to -1.
    /// </summary>
    public static int run = -1;
    GameObject PlayerRifle;
    public Transform GoBackPos;
    int Damage_By_Gun;
    public PathManager[] AlterNatePath;
    int LastPos;
    public string PathNo;
   
    public PoliceShootTrigger PST_Fighter;
    int i = 0;
    bool shoot = false;
    public static bool enabled21 = true;
    public AudioSource MyAudioSource;
    public Animation MyAnim;
    public navMove SpMove;
    public UnityEngine.AI.NavMeshAgent Citizen_NVM;
    public RagdollScript MyRgdControl;
    RCC_CarControllerV3 RccV3PlayerCar;
    bool rerouted = false;
    bool PathChnge=true;
    bool capsColliderOn = true;
    /// <summary>
    /// Counts enables. The first enable skips StartMove, and later enables, after reuse from the
    /// pool, restart movement.
    /// </summary>
    int cnt;

    void Awake()
    {
        if(Type3)
        {
            Type2 = true;
        }
    }
    /// <summary>
    /// Resets per-life state for reuse from the pool, including the shared static flags, and puts
    /// the citizen on layer 30 until death moves it to layer 2.
    /// </summary>
    void OnEnable()
    {
        rerouted = false;
        PathChnge = true;
        cnt = cnt + 1;

        if (cnt != 1)
           SpMove.StartMove();
        his_Health = 100;
        Kill = false;
        GameOver = false;
        Chase = false;
        shoot = false;
        enabled21 = true;
        faiz = 4;
        a11 = -1;
        i = 0;
        run = -1;
        KillCnt = 0;
        retrn = false;
        this.transform.gameObject.layer = 30;
        retrn = false;
        crime_occure = false;
        MyAnim.enabled = true;
        capsColliderOn = true;

    }

    /// <summary>
    /// Spawns money at the hips bone with the prefab's own rotation. Destroy schedules it one
    /// second after it runs.
    /// </summary>
    public void MoneySpawn()
    {
       Instantiate(Money_Prefeb, BindHips.position, Money_Prefeb.rotation);
       CancelInvoke("MoneySpawn");
    }



    /// <summary>
    /// Only cancels its own pending invokes. Update schedules it every frame while a Type3 chase
    /// lasts.
    /// </summary>
    void NxtStage()
    {
        try
        {
            CancelInvoke("NxtStage");
        }
        catch (Exception)
        {
        }
    }

    void Update()
    {
        
        // After a reroute, once SpMove.moveToPath turns false, walking resumes at speed 1.5 and
        // PathChnge allows another reroute.
        if (!SpMove.moveToPath && rerouted)
        {
            SpMove.Resume();
            MyAnim.CrossFade("Walk3");
            Citizen_NVM.speed = 1.5f;
            rerouted = false;
            PathChnge = true;
        }

        try
        {
            // The capsule collider is off while assign_car_fist is set and on again when it
            // clears. capsColliderOn makes each switch happen once.
            if (Get_PlayerCar.assign_car_fist && !Kill && capsColliderOn)
            {
                MyRgdControl.SetCapsCollider(false);
                capsColliderOn = false;
            }
            else if (!Get_PlayerCar.assign_car_fist && !Kill && !capsColliderOn)
            {
                MyRgdControl.SetCapsCollider(true);
                capsColliderOn = true;
            }
        }catch (Exception)
        {
        }
        
        


        if (Chase && Type3 && !Kill)
        {
            run = -1;
            GameOver = true;
            Invoke("NxtStage", 1.0f);
        }

        
    }

    /// <summary>
    /// Ends a flee five seconds after it starts. The citizen walks again at speed 1.6,
    /// PST_Fighter's runType2 is restored and the path resumes.
    /// </summary>
    void StatusChange()
    {
        if (!Kill)
        {
            run = -1;
            faiz = 4;
            if(PST_Fighter)
                PST_Fighter.runType2 = true;
            MyAnim.CrossFade("Walk3");
            Citizen_NVM.speed = 1.6f;
            SpMove.Resume();
            CancelInvoke("StatusChange");
        }
    }

    /// <summary>
    /// A BigBlast kills at once. A TouchFeet contact, or a PlayerFist contact while alive, plays
    /// the blood and the react sound and deducts PunchDamageAmnt. A kill this way counts toward the
    /// punch challenge.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (this.enabled)
        {
            if (other.CompareTag("BigBlast"))
            {
                  No_Health();
            }

                if (other.CompareTag("TouchFeet") || other.CompareTag("PlayerFist") && !Kill)
                {
                    StartCoroutine("BloodFlow");
                    MyAudioSource.clip = ReactSound;
                    MyAudioSource.Play();
                    // Plain citizens react and then flee 0.8 s later through avail1. Type2
                    // citizens react and start attacking 0.1 s later, and those that are not Type3
                    // also set the shared Chase flag.
                    if (!Type2 && !Kill)
                    {
                        MyAnim.CrossFade("React");
                        Invoke("avail1", 0.8f);
                    }
                    if (Type2 && !Kill)
                    {
                        if (Type2 && !Type3 && !Kill)
                        {
                            Chase = true;
                            
                        }
                        MyAnim.CrossFade("React");
                        Invoke("Attack", 0.1f);
                    }


                his_Health = his_Health - PlayerPrefs.GetInt("PunchDamageAmnt");
                    if (his_Health <= 0 && !Kill)
                    {
                        No_Health();
                        Hv_Chalng(false);
                      
                    }
                }
        }
    }

    void OnTriggerStay(Collider col)
    {
        if (this.enabled)
        {
            // In R2 the current path name is stored and mapped to an alternate path, and
            // StatusChange follows five seconds later. Setting run to 0 makes this happen once.
            if (col.CompareTag("R2") && run == 1 && !Kill )
            {
                PathNo = SpMove.pathContainer.name;
                ReverseRun_AtFire();
                Invoke("StatusChange", 5);
                run = 0;

            }

            // Inside R3 a running citizen that is not returning sprints at speed 5 with SaveMe and
            // its fighter's runType2 turned off. This runs on every physics step while the citizen
            // stays inside, and each run schedules another StatusChange.
            if(!col.CompareTag("R2")  && col.CompareTag("R3") && run == 1 &&  !Kill && !retrn)  
            {


                if(PST_Fighter)
                    PST_Fighter.runType2 = false;
                MyAnim.CrossFade("SaveMe");
                Citizen_NVM.speed = 5;
                Invoke("StatusChange", 5);
            }
        }
    }

    void  OnTriggerExit(Collider col)
    {
        if (this.enabled)
        {
            // A layer-31 collider leaving resets Hit_Player's shared fist state, which turns its
            // sphere collider off on the next frame.
            if (col.gameObject.layer == 31)
            {
                Hit_Player.NewFist = false;
                Hit_Player.Hit = 0;
            }
        }
    }


    /// <summary>
    /// Shows the blood object for one second. Each hit starts its own run, so an earlier run can
    /// hide the blood while a later run is still waiting.
    /// </summary>
    public IEnumerator BloodFlow()
    {
        CitizenBlood.SetActive(true);
        yield return new WaitForSeconds(1f);
        CitizenBlood.SetActive(false);
        StopCoroutine("BloodFlow");
    }

    /// <summary>
    /// Resume_Move and Stop_Move do nothing for a dead citizen, so they cannot replace the death
    /// animation.
    /// </summary>
    public void Resume_Move()
    {
        if(!Kill)
        {
            MyAnim.Play("Walk3");
            SpMove.Resume();
        }
        
    }

    public void Stop_Move()
    {
        if(!Kill)
        {
            MyAnim.Play("Idle");
            SpMove.Pause(0f);
        }
    }

    public  void avail1()
    {
        if(!Kill)
        {
            MyAnim.CrossFade("SaveMe");
            Citizen_NVM.speed = 5;
            SpMove.Resume();
            Invoke("StatusChange", 5);
        }
        
        CancelInvoke("avail1");
    }

    /// <summary>
    /// Kills without the police response or challenge count that No_Health adds. Layer 2, Unity's
    /// Ignore Raycast layer, keeps the body out of raycast hits.
    /// </summary>
    public void Police_Hit()
    {
        if (!Kill)
        {
            this.transform.gameObject.layer = 2;
            Kill = true;
            run = -1;
            SpMove.Pause(0f);
           
            MyAnim.Stop("Walk3");
            MyAnim.Play("Death");
            Death_Sound();
            Invoke("Destroy", 5f);
        }
    }


    public void Death_Sound()
    {
        // Random.Range with int bounds excludes the upper bound, so any index from 0 to Length-1
        // can be picked.
        AudioClip DeathSnd = DiffDeathSound[UnityEngine.Random.Range(0, DiffDeathSound.Length)];
        MyAudioSource.clip = DeathSnd;
        MyAudioSource.Play();
        CancelInvoke("Death_Sound");
    }

    /// <summary>
    /// Switches to the ragdoll: the bodies stop being kinematic, the Animation component is turned
    /// off and the mover stops. Despawn follows five seconds later.
    /// </summary>
    public void PowerKicked()
    {
        Death_Sound();
        MyRgdControl.SetKinematic(false);
        MyAnim.enabled = false;
        SpMove.Stop();
        Invoke("Destroy", 5f);
    }



    /// <summary>
    /// The shared death path for damage. The Kill check means only the first call raises the crime
    /// response and plays the death.
    /// </summary>
    public void No_Health()
    {
        if (!Kill)
        {
            Active_Police();
            this.transform.gameObject.layer = 2;
            Kill = true;
            run = -1;
            SpMove.Pause(0f);
            MyAnim.Stop("Walk3");
            MyAnim.Play("Death");
            Death_Sound();
            Invoke("Destroy", 5f);
        }
        CancelInvoke("No_Health");
    }


    public void Shoot_Gun()
    {
        his_Health = his_Health - PlayerPrefs.GetInt("BulletDamage");
       
            StartCoroutine("BloodFlow");
        
        if (his_Health <= 0 && !Kill)
        {
            No_Health();
            Hv_Chalng(true);
        }
        CancelInvoke("Shoot_Gun");
    }

   


    /// <summary>
    /// Returns the citizen to the Spawn pool and lowers SpawnMax only while SpawnMax is above zero.
    /// Otherwise the body stays. MoneySpawn and rmvSound are scheduled in both cases.
    /// </summary>
    void  Destroy()
    {
        Invoke("rmvSound", 0.5f);
        if(SpawnWithMaxLimit.SpawnMax > 0)
        {
            SpMove.Stop();
            // The mover and agent are turned off before despawn, and OnDisable turns them back on
            // so the next spawn can move.
            SpMove.enabled = false;
            Citizen_NVM.enabled = false;
            MyAnim.Stop("Death");
            MyAnim.Stop("Walk3");
            MyAnim.Stop("SaveMe");
            PathologicalGames.PoolManager.Pools["Spawn"].Despawn(this.gameObject.transform);
            SpawnWithMaxLimit.SpawnMax--;
        }
       
        Invoke("MoneySpawn", 1);
        CancelInvoke("Destroy");
    }

    /// <summary>
    /// Passes the fight to PST_Fighter. An exception, such as a missing fighter, is caught and
    /// ignored.
    /// </summary>
    void Attack()
    {
        try
        {
            PST_Fighter.MainCheck = true;
        CancelInvoke("Attack");
        }catch(Exception){}
        
    }

    void rmvSound()
    {
        MyAudioSource.clip = null;
        CancelInvoke("rmvSound");
    }

	void OnDisable()
	{
		SpMove.enabled = true;
		Citizen_NVM.enabled = true;
	}



    /// <summary>
    /// This maps the path name to a 1-based AlterNatePath index. Path "6" gives altPathNo 7, which is
    /// AlterNatePath[6]. The largest altPathNo is 20, so at least 20 entries are needed. An unlisted
    /// name reuses the previous altPathNo.
    /// </summary>
    void ReverseRun_AtFire()
    {
       // PathChnge is true after enable and again after Update resumes walking, so each flee
       // reroutes at most once.
       if(PathChnge)
       {
           if (!Kill)
           {
               if (PathNo == "1" || PathNo == "2" || PathNo == "4")
               {
                   altPathNo = 3;
               }
               else if (PathNo == "3" || PathNo == "5")
               {
                   altPathNo = 1;
               }
               else if (PathNo == "6")
               {
                   altPathNo = 7;
               }
               else if (PathNo == "7" || PathNo == "8")
               {
                   altPathNo = 6;
               }
               else if (PathNo == "9" || PathNo == "10")
               {
                   altPathNo = 8;
               }
               else if (PathNo == "11")
               {
                   altPathNo = 12;
               }
               else if (PathNo == "12" || PathNo == "13")
               {
                   altPathNo = 10;
               }
               else if (PathNo == "14")
               {
                   altPathNo = 15;
               }
               else if (PathNo == "15")
               {
                   altPathNo = 14;
               }
               else if (PathNo == "16" || PathNo == "17" || PathNo == "19" || PathNo == "20")
               {
                   altPathNo = 18;
               }
               else if (PathNo == "18")
               {
                   altPathNo = 20;
               }
               else if (PathNo == "21" || PathNo == "22" || PathNo == "23")
               {
                   altPathNo = 16;
               }


               SpMove.moveToPath = true;
               SpMove.SetPath(AlterNatePath[altPathNo - 1]);
               Citizen_NVM.speed = 5;

               MyAnim.CrossFade("SaveMe");
               // rerouted lets Update resume walking later, and PathChnge blocks another reroute until
               // then.
               rerouted = true;
               PathChnge = false;
           }
           
       }

        CancelInvoke("ReverseRun_AtFire");
    }

    /// <summary>
    /// Runs the same four crime steps as the car's response: crime running, police called, crime
    /// rate plus one, stars redrawn.
    /// </summary>
    void Active_Police()
    {
        Active_Gun.Crime_Running = true;
        Police_Spawner.Instance.Calling_PoliceStation();
        Active_Gun.Crime_Rate = Active_Gun.Crime_Rate + 1;
        Police_Stars.Instance.Star_Display();
        CancelInvoke("Active_Police");
    }


    /// <summary>
    /// The counters are static. A gun kill counts for the gun challenge, which completes at exactly
    /// 4 kills, and a punch kill for the punch challenge, which completes at exactly 2.
    /// </summary>
    void Hv_Chalng(bool gun)
    {
        if (gun && Task_List.Instance.active_0)
        {
            Task_List.GunCnt = Task_List.GunCnt + 1;
            if (Task_List.GunCnt == 4)
            {
                Debug.Log("4_Done");
                Task_List.Instance.active_0 = false;
                PlayerPrefs.SetInt("0_F_M", -1);
                Daily_Challenge.Instance.CheckAndStart(0);
            }
        }

        if(!gun && Task_List.Instance.active_1)
        {
            Task_List.PunchKillCnt = Task_List.PunchKillCnt + 1;
            if (Task_List.PunchKillCnt == 2)
            {
                Debug.Log("2_Done");
                Task_List.Instance.active_1 = false;
                PlayerPrefs.SetInt("1_F_M", -1);
                Daily_Challenge.Instance.CheckAndStart(1);
            }
        }
    }

   
}
