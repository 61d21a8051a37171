/*
 * Runs a glide: after a high fall over a layer-0 surface, the player is pushed forward through the
 * air until landing or hitting something. FixedUpdate detects the drop and starts StartFly; if the
 * player is still airborne 1 s later, it calls SetAttributes, and the next physics step swaps
 * ability 0 for ability 12. Landing goes through CloseAllRunning_Methods and ResetAbilities, while
 * contacts call ResetAll_Attributes directly. Both paths disable this component, and Dec_Stamina
 * enables it again once the player is grounded. Update sets the EmptyObj anchor position from the
 * glide and gun state.
 */
using UnityEngine;
using System.Collections;
using Opsive.ThirdPersonController;

public class Fall_Down : MonoBehaviour
{
    /// <summary>
    /// Base far clip distance for MainCams_far; the glide raises it by 30, and the reset sets it
    /// back to this value.
    /// </summary>
    public static int Actual_Far = 0;

    public AudioSource MySound;
    public Transform EmptyObj;
    public Rigidbody MyRigidBdy;
    public Transform MainCams;
    public Camera MainCams_far;
    /// <summary>
    /// Static and shared: holds the latest downward raycast hit from FixedUpdate.
    /// </summary>
    public static RaycastHit slow_hit;
    public Transform DrawLine;
    public RigidbodyCharacterController MyRgdc;
    public GameObject CamShake;
    public bool FlyPose = false;
    public bool StayPose = false;
    private bool anchorOnGround = false;
    public GameObject SpeedMotion;

    public bool RunAutomatic = false;

    //disables
    public GameObject[] Extra_Stuffs_CF2; 
    public GameObject[] MI12_Stuffs;

    #region Singleton
    static Fall_Down instance;

    public static Fall_Down Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        instance = this;
    }
    #endregion


    void Start()
    {
        FlyPose = false;
        StayPose = false;
        RunAutomatic = false;
    }

    // Update is called once per frame
    void Update()
    {
        if ((MyRgdc.Abilities[5].IsActive == true) || (MyRgdc.Abilities[6].IsActive == true))
        {
            PlayerPrefs.SetInt("ClimbRunn", 10);
        }

        // anchorOnGround makes each anchor move happen once per change, not every frame.
        if (RunAutomatic == true && !MyRgdc.Grounded && anchorOnGround == true)
        {
            EmptyObj.localPosition = new Vector3(0, -0.85f, -0.98f);
            anchorOnGround = false;
        }
        else if (RunAutomatic == false && MyRgdc.Grounded && anchorOnGround == false)
        {
            EmptyObj.localPosition = new Vector3(0, 0.97f, -0.98f);
            anchorOnGround = true;
        }

        // Outside the glide, the anchor follows the gun: forward with a gun out, back without one.
        if (Active_Gun.Instance.Gun_Active == true && RunAutomatic == false)
        {
            // These two checks run after the height logic above, so they set the final anchor
            // every frame when no glide is running. The grounded (0, 0.97, -0.98) move above is
            // therefore replaced right away.
            EmptyObj.localPosition = new Vector3(0, 0.97f, +0.4f);
        }
        if (Active_Gun.Instance.Gun_Active == false && RunAutomatic == false)
        {
            EmptyObj.localPosition = new Vector3(0, 0.97f, -0.98f);
        }

    }

    void FixedUpdate()
    {
        // START FLY IN AIR			
        Vector3 down = DrawLine.TransformDirection(Vector3.down);
        Debug.DrawRay(DrawLine.position, down * 100f, Color.red);
        // Every condition must hold: a hit within 100 units but farther than 22, on layer 0, with
        // ability 6 off, no rope pull, and the player airborne. For example, a layer-0 hit 30
        // units below qualifies, but one 15 units below does not.
        if (Physics.Raycast(DrawLine.position, down, out slow_hit, 100f) && slow_hit.distance > 22f && MyRgdc.Abilities[6].IsActive == false && Throw_Rope.allow_to_move == false && MyRgdc.Grounded == false && slow_hit.collider.gameObject.layer == 0)
        {
            // Called each physics step while the condition holds, so several StartFly coroutines
            // can be queued; one that ends after landing sets nothing.
            StartCoroutine("StartFly");
        }

        if (RunAutomatic == true && MyRgdc.Grounded == false)
        {
            Cf_Btns_Setted(false);
            // Moves the transform directly at 30 units per second along its own forward, about 0.6
            // units per step at a 0.02 s fixed step, and keeps the extra touch buttons locked for
            // the whole glide.
            transform.Translate(Vector3.forward * Time.deltaTime * 30);
            if (!SpeedMotion.activeInHierarchy)
            {
                SpeedMotion.SetActive(true);
            }
            MySound.enabled = true;
            if (!MySound.isPlaying)
            {
                MySound.Play();
            }
            //play sounds
        }
        else
        {
            if (SpeedMotion.activeInHierarchy)
            {
                SpeedMotion.SetActive(false);
            }
            MySound.enabled = false;
        }

        if (FlyPose == true && MyRgdc.Grounded == false)
        {
            // SetAttributes only sets FlyPose; this step turns it into the running glide once,
            // because FlyPose is cleared and StayPose holds until landing.
            RunAutomatic = true;
            MyRgdc.Abilities[0].StopAbility(true);
            MyRgdc.Abilities[0].enabled = false;
            MyRgdc.Abilities[12].StartAbility();
            FlyPose = false;
            StayPose = true;
        }
        else if (StayPose == true && MyRgdc.Grounded == true)
        {
            // This disables the component, so FixedUpdate stops and ResetAbilities starts once per
            // landing; a coroutine keeps running after its MonoBehaviour is disabled.
            CloseAllRunning_Methods(); //STOP Running Ability
            StartCoroutine("ResetAbilities");
        }

    }

    IEnumerator ResetAbilities()
    {
        // After 0.5 s, stops the ability 13 that CloseAllRunning_Methods started and shows the
        // extra controls again.
        yield return new WaitForSeconds(0.5f);
        MyRgdc.Abilities[13].StopAbility(true);
        for (int n = 0; n < Extra_Stuffs_CF2.Length; n++)
        {
            Extra_Stuffs_CF2[n].SetActive(true);
        }
        StopCoroutine("ResetAbilities");
    }

    IEnumerator StartFly()
    {
        yield return new WaitForSeconds(1f);
        if (MyRgdc.Grounded == false)
        {
            SetAttributes();
        }
        StopCoroutine("StartFly");
    }

    void CloseAllRunning_Methods()
    {
        RunAutomatic = false;
        StayPose = false;
        FlyPose = false;
        MyRgdc.Abilities[0].enabled = true;
        MyRgdc.Abilities[12].StopAbility(true);
        MyRgdc.Abilities[13].StartAbility();
        ResetAll_Attributes();
    }
    void SetAttributes()
    {
        // Zero drag keeps the glide's speed from fading, and a rotation speed of 1.5 makes
        // steering slow; ResetAll_Attributes restores drag 1 and rotation speed 20.
        FlyPose = true;
        MyRigidBdy.drag = 0;
        MyRgdc.RotationSpeed = 1.5f;
        MainCams_far.far = (Actual_Far + 30);
    }

    public void Cf_Btns_Setted(bool b)
    {
        for (int n = 0; n < Extra_Stuffs_CF2.Length; n++)
        {
            // Every entry needs a ControlFreak2 TouchButton; only that component is toggled, and
            // the objects stay active.
            Extra_Stuffs_CF2[n].GetComponent<ControlFreak2.TouchButton>().enabled = b;
        }
    }

    void ResetAll_Attributes()
    {
        MyRigidBdy.drag = 1;
        MainCams_far.far = Actual_Far;
        MyRgdc.RotationSpeed = 20;
        Cf_Btns_Setted(true);
        this.enabled = false;
    }



    void OnTriggerStay(Collider cols)
    {
        // Unlike landing, a contact ends the glide without starting ability 13 or showing
        // Extra_Stuffs_CF2 again, and it also hides Throw_Rope's SpeedMotion.
        if (((cols.gameObject.layer == 0) || (cols.gameObject.layer == 23)))
        {
            if (RunAutomatic == true)
            {

                RunAutomatic = false;
                StayPose = false;
                FlyPose = false;
                MyRgdc.Abilities[0].enabled = true;
                MyRgdc.Abilities[12].StopAbility(true);
                SpeedMotion.SetActive(false);
                Throw_Rope.Instance.SpeedMotion.SetActive(false);
                MySound.enabled = false;
                ResetAll_Attributes();
            }
        }
    }
    void OnCollisionStay(Collision cols)
    {

        // Any collision ends a glide whatever its layer, while the trigger above reacts only to
        // layers 0 and 23.
        if (RunAutomatic == true)
        {

            RunAutomatic = false;
            StayPose = false;
            FlyPose = false;
            MyRgdc.Abilities[0].enabled = true;
            MyRgdc.Abilities[12].StopAbility(true);
            SpeedMotion.SetActive(false);
            Throw_Rope.Instance.SpeedMotion.SetActive(false);
            MySound.enabled = false;
            ResetAll_Attributes();
        }
    }


}
