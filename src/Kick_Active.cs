/*
 * Delivers the power kick. A "PowerKick" press turns SpColl on after 0.3 s and off 0.5 s later.
 * While it is on, a citizen entering the trigger is told it was kicked and is thrown after a short
 * wait, and any other rigid body is pushed right away. Citizen kicks also count toward daily
 * challenge 2.
 */
using UnityEngine;
using System.Collections;
using ControlFreak2;

public class Kick_Active : MonoBehaviour
{

    public SphereCollider SpColl;
    private Rigidbody CollRigid;
    /// <summary>
    /// Counts citizen kicks made while challenge 2 is active; it is not reset when the challenge
    /// ends.
    /// </summary>
    private int KickCnt; 
    // Use this for initialization
    void Start()
    {
        KickCnt = 0; 
    }

    // Update is called once per frame
    void Update()
    {
        if (CF2Input.GetButtonDown("PowerKick") == true)
        {
            // Each press schedules its own StartMySphere, and the first one to run cancels the
            // rest, so quick repeated presses turn the sphere on once.
            Invoke("StartMySphere", 0.3f);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent<Fist_To_Citizen>())
        {
            col.GetComponent<Fist_To_Citizen>().PowerKicked();
            // CollRigid is one shared field read when kick_CITIZEN's wait ends, so a second hit
            // within 0.3 s sends the first pending push to the newer body.
            CollRigid = col.GetComponentInChildren<Rigidbody>();
            StartCoroutine(kick_CITIZEN());
            Hv_Chalng();
        }
        // A citizen with a Rigidbody of its own or on a parent gets the citizen force only.
        else if (col.GetComponentInParent<Rigidbody>())
        {
            CollRigid = col.GetComponentInParent<Rigidbody>();
            StartCoroutine(kick_CAR());
        }
    }

    IEnumerator kick_CAR()
    {
        CollRigid.isKinematic = false;
        // Added once, an Acceleration force acts for one physics step: at a 0.02 s step, 500 adds
        // about 10 units/s upward and 1000 about 20 units/s along the player's forward.
        CollRigid.AddForce(transform.root.up * 500f, ForceMode.Acceleration);
        CollRigid.AddForce(Get_PlayerCar.Instance.MainPlayer.transform.forward * 1000f, ForceMode.Acceleration);
        yield return new WaitForSeconds(0.1f);
        StopCoroutine("kick_CAR");
    }

    void ResetMySphere()
    {
        SpColl.enabled = false;
        CancelInvoke("ResetMySphere");
    }

    void StartMySphere()
    {
        SpColl.enabled = true;
        Invoke("ResetMySphere", 0.5f);
        CancelInvoke("StartMySphere");
    }

    IEnumerator kick_CITIZEN()
    {
        yield return new WaitForSeconds(0.3f);
        CollRigid.AddForce(transform.root.up * 3500f, ForceMode.Acceleration);
        CollRigid.AddForce(Get_PlayerCar.Instance.MainPlayer.transform.forward * 3000f, ForceMode.Acceleration);
        StopCoroutine("kick_CITIZEN");
    }

    void Hv_Chalng()
    {
        if (Task_List.Instance.active_2)
        {
            KickCnt++;
            // The check fires once, because the count keeps rising past 3 and the task flag is
            // cleared here.
            if (KickCnt == 3)
            {
                Debug.Log("2_Done");
                Task_List.Instance.active_2 = false;
                PlayerPrefs.SetInt("2_F_M", -1);
                Daily_Challenge.Instance.CheckAndStart(2);
            }
        }
    }
}
