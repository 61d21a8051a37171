/*
 * Throws whatever a power punch hits. Enabling this component widens MySphere and clears the
 * object's tag, and disabling it restores the small radius and the "PlayerFist" tag. Citizens are
 * pushed after 0.2 s and other rigid bodies right away.
 */
using UnityEngine;
using System.Collections;

public class Power_Punch : MonoBehaviour
{

    public SphereCollider MySphere;
    private Rigidbody CollRigid;

    void OnEnable()
    {
        MySphere.radius = 0.1f;
        tag = "Untagged";
    }

    void OnDisable()
    {
        MySphere.radius = 0.05f;
        tag = "PlayerFist";
    }

    void OnTriggerEnter(Collider col)
    {
        // Trigger messages still reach a disabled component, so this check limits the throws to
        // when the power punch is on.
        if (this.enabled == true)
        {
            if (col.GetComponent<Fist_To_Citizen>())
            {
                col.GetComponent<Fist_To_Citizen>().PowerKicked();
                CollRigid = col.GetComponentInChildren<Rigidbody>();
                StartCoroutine(punch_CITIZEN());
            }
            else if (col.GetComponentInParent<Rigidbody>())
            {
                CollRigid = col.GetComponentInParent<Rigidbody>();
                StartCoroutine(punch_CAR());
            }
        }
    }

    IEnumerator punch_CAR()
    {
        CollRigid.isKinematic = false;
        CollRigid.AddForce(transform.root.up * 500f, ForceMode.Acceleration);
        CollRigid.AddForce(transform.root.forward * 1000f, ForceMode.Acceleration);
        yield return new WaitForSeconds(0.1f);
        StopCoroutine("punch_CAR");
    }

    IEnumerator punch_CITIZEN()
    {
        yield return new WaitForSeconds(0.2f);
        // Uses this object's own axes, so the citizen is pushed up and back relative to the fist,
        // not to the player root.
        CollRigid.AddForce(transform.TransformDirection(Vector3.up) * 2000f, ForceMode.Acceleration);
        CollRigid.AddForce(transform.TransformDirection(Vector3.back) * 5000f, ForceMode.Acceleration);
        StopCoroutine("punch_CITIZEN");
    }
}
