/*
 * Charges stamina for the player's moves and shows or hides the move buttons based on what is
 * left. Jump and PowerKick presses cost a fixed amount through Player_Stamina, at most once per
 * 0.2 s, while abilities 5 and 7 drain a little every frame. Setting Player_Stamina.DecStamina
 * back to true lets stamina refill again. It also re-enables Fall_Down whenever the player is
 * grounded, and it counts the time ability 5 is active for a daily challenge.
 */
using UnityEngine;
using Opsive.ThirdPersonController;
using ControlFreak2;

public class Dec_Stamina : MonoBehaviour
{
    public RigidbodyCharacterController MyRgdc;
    public Fall_Down FlDown;
    public GameObject RopeThrowBtn;
    public GameObject JumpBtn;
    public GameObject KickBtn;

    public bool Delay = true;
    private bool Roping = true;

    public float sec; 

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (MyRgdc.Abilities[5].IsActive == true)
        {
            Hv_Chalng();
            // sec adds up time across every use of ability 5 and is not reset here, so the 50 s
            // goal can be reached over several throws.
            sec += (Time.deltaTime * 1);
        }

        if (MyRgdc.Grounded == true)
        {
            FlDown.enabled = true;
        }

        if (CF2Input.GetButtonDown("Jump")
            || CF2Input.GetButtonDown("PowerKick"))
        {
            // Delay blocks a second charge for 0.2 s, so pressing both buttons in one frame still
            // costs only 1, which is 2 slider points.
            if (Delay == true)
            {
                Player_Stamina.Instance.Dec_Stamina(1f);
                Delay = false;
                Invoke("ResetDelay", 0.2f);
            }
        }
        else if (CF2Input.GetButtonUp("Jump")
            || CF2Input.GetButtonUp("PowerKick"))
        {
            Player_Stamina.DecStamina = true;
        }

        if (MyRgdc.Abilities[5].IsActive == true) //RopeThrow
        {
            // The cost is per frame, so it grows with frame rate: at 60 fps it removes 0.025 × 2 ×
            // 60 = 3 slider points per second.
            Player_Stamina.Instance.Dec_Stamina(0.025f);
            Roping = false;
        }
        else if ((MyRgdc.Abilities[5].IsActive == false) && (Roping == false)) 
        {
            Player_Stamina.DecStamina = true;
            Roping = true;
        }

        // Roping is shared with the block above. While ability 7 stays active this pair alternates
        // every frame, draining on one frame and allowing a refill on the next.
        if (MyRgdc.Abilities[7].IsActive == true && Roping == true) //FlyPower
        {
            Player_Stamina.Instance.Dec_Stamina(0.035f);
            Roping = false;
        }
        else if (MyRgdc.Abilities[7].IsActive == true && Roping == false)
        {
            Player_Stamina.DecStamina = true;
            Roping = true;
        }

        // At 12 or less the three buttons are hidden, and while ability 5 is active health also
        // drains every frame until stamina rises above 12.
        if (Player_Stamina.CurStamina <=12)
        {
            RopeThrowBtn.SetActive(false);
            JumpBtn.SetActive(false);
            KickBtn.SetActive(false);

            if (MyRgdc.Abilities[5].IsActive == true) //while rope throwing
            {
                Player_HealthManager.Instance.Player_Dmge(); 
            }
        }
        else
        {
            RopeThrowBtn.SetActive(true);
            JumpBtn.SetActive(true);
            KickBtn.SetActive(true);
        }
    }

    void Hv_Chalng()
    {
        if (Task_List.Instance.active_6)
        {
            // The task flag is cleared on completion, so this runs once for each activation of
            // task 6.
            if (sec > 50)
            {
                Debug.Log("6_Done");
                Task_List.Instance.active_6 = false;
                PlayerPrefs.SetInt("6_F_M", -1);
                Daily_Challenge.Instance.CheckAndStart(6);
            }
        }
    }

    void ResetDelay()
    {
        Delay = true;
        CancelInvoke("ResetDelay");
    }

    void RopeTime()
    {
        Roping = true;
        CancelInvoke("RopeTime");
    }
}
