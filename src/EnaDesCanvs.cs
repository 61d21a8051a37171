/*
 * Drives cutscene and mission helpers chosen by inspector flags. OnEnable hides the selected
 * canvases, cameras and timer label, and OnDisable shows the same ones again, so the flags must
 * not change in between. While enabled, it can walk an object forward, keep the main player
 * hidden, or send a citizen along a NavMesh path to TargetPos. Four citizens reaching safety
 * complete the mission, and a bullet hit fails it. Civic_Kill is static and shared by every
 * instance.
 */
using UnityEngine;

public class EnaDesCanvs : MonoBehaviour
{
    public bool MainCanVas;
    public bool CFCanvas;
    public bool RccCnvs;
    public bool Mis_13;
    public bool Mis_18;
    public Transform Obj_18;
    public Animation Anim_18;
    public bool IsCitizen;
    public UnityEngine.AI.NavMeshAgent My_NVM;
    public Animation My_Anim;
    public Transform TargetPos;
    public static bool Civic_Kill;
    private bool strtMove;

    void OnEnable()
    {
        // The shared kill flag is reset whenever any instance is enabled, so a death from an
        // earlier run does not block this one.
        Civic_Kill = false;
        strtMove = false;

        if (MainCanVas)
        {
            Get_PlayerCar.Instance.MainCanvas.SetActive(false);
            Get_PlayerCar.Instance.Player_MainCam.SetActive(false);
            Mission_Stuff.Instance.timerLabel.enabled = false;
        }
        if (CFCanvas)
        {
            Get_PlayerCar.Instance.CFCanvas.SetActive(false);
        }
        if (RccCnvs)
        {
            Get_PlayerCar.Instance.RCC_Canvas.SetActive(false);
            Get_PlayerCar.Instance.RCC_Camera.SetActive(false);
            Mission_Stuff.Instance.timerLabel.enabled = false;
        }
    }

    void OnDisable()
    {
        if (Mis_13)
        {
            Get_PlayerCar.Instance.MainPlayer.SetActive(true);
        }
        if (MainCanVas)
        {
            Get_PlayerCar.Instance.MainCanvas.SetActive(true);
            Get_PlayerCar.Instance.Player_MainCam.SetActive(true);
            Mission_Stuff.Instance.timerLabel.enabled = true;
        }

        if (CFCanvas)
        {
            Get_PlayerCar.Instance.CFCanvas.SetActive(true);
        }
        if (RccCnvs)
        {
            Get_PlayerCar.Instance.RCC_Canvas.SetActive(true);
            Get_PlayerCar.Instance.RCC_Camera.SetActive(true);
            Mission_Stuff.Instance.timerLabel.enabled = true;
        }
    }

    void FixedUpdate()
    {
        if (Mis_18)
        {
            // Moves forward one unit per second along its own Z axis.
            Obj_18.Translate(0f, 0f, Time.deltaTime * 1f);
            Anim_18.CrossFade("Walk");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Mis_13)
        {
            Get_PlayerCar.Instance.MainPlayer.SetActive(false);
        }
        // Runs once per citizen: IsCitizen is cleared once the destination is set, and strtMove
        // takes over the distance checks.
        if ((IsCitizen) && (!Civic_Kill) && (Missions_Chats.Can_Go))
        {
            My_NVM.SetDestination(TargetPos.position);
            My_NVM.speed = 5f;
            My_Anim.CrossFade("SaveMe");
            IsCitizen = false;
            strtMove = true;
        }
        if ((!Civic_Kill) && (strtMove))
        {
            float _Dist = Vector3.Distance(transform.position, TargetPos.position);
            // Within 3 units of the target counts as safe. Safe_Civic is static and shared by all
            // citizens, so the fourth arrival pays the reward of dataArray[9] and raises level 5.
            if (_Dist < 3f)
            {
                Missions_Chats.Safe_Civic++;
                Destroy(gameObject);
                if (Missions_Chats.Safe_Civic == 4)
                {
                    Mission_Stuff.Instance.OnCompleted(Mission_Stuff.Instance.dataArray[9].Reward_Amnt);
                    Mission_Stuff.Instance.IncLevel(5);
                }
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // A bullet hit kills the citizen and fails the mission once. The object is removed after 3
        // seconds so the death animation can play.
        if (col.CompareTag("Blt") && !Civic_Kill)
        {
            My_NVM.enabled = false;
            My_Anim.CrossFade("Death");
            Civic_Kill = true;
            Mission_Stuff.Instance.MissionFailed();
            Invoke("Dest", 3f);
        }
    }

    void Dest()
    {
        Destroy(gameObject);
        CancelInvoke("Dest");
    }
}
