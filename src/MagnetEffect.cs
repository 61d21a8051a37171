/*
 * Holds one container at a time. The first container to enter loses its Rigidbody and is parented
 * to the magnet, and no other container is grabbed until DropNode releases it.
 */
using UnityEngine;

public class MagnetEffect : MonoBehaviour
{
    public Rigidbody LastNode;
    public Transform Curnt_Node;
    private bool canGrab = true;

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Container") && canGrab)
        {
            DestroyObject(col.GetComponent<Rigidbody>());
            col.transform.parent = transform;
            Curnt_Node = col.transform;
            canGrab = false;
        }
    }

    public void DropNode()
    {
        if (Curnt_Node != null)
        {
            canGrab = false;
            Curnt_Node.parent = null;
            // A Rigidbody is added back so the released container moves under physics again, and
            // grabbing resumes 0.5 s later.
            if (!Curnt_Node.gameObject.GetComponent<Rigidbody>())
            {
                Curnt_Node.gameObject.AddComponent<Rigidbody>();
            }
            Invoke("ResetTmp", 0.5f);
        }
    }

    void ResetTmp()
    {
        canGrab = true;
        CancelInvoke("ResetTmp");
    }
}
