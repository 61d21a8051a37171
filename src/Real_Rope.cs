/*
 * Draws the rope toward the point RayCast_Camera reports. While Throw_Rope allows movement, the
 * mesh is shown and stretches until it touches something on layer 23, then shortens. Otherwise the
 * mesh is hidden and set to stretch again on the next throw.
 */
using UnityEngine;

public class Real_Rope : MonoBehaviour
{
    bool Inc_Size = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(RayCast_Camera.Hit_Point);

        if (Throw_Rope.allow_to_move == true)
        {
            GetComponent<MeshRenderer>().enabled = true;
            if (Inc_Size == true)
            {
                // Grows 40 units of Z scale per second, for example 0.8 per frame at 50 fps.
                transform.localScale += new Vector3(0, 0, 40f * Time.deltaTime);
            }
            else
            {
                float dist = Vector3.Distance(this.transform.position, RayCast_Camera.Hit_Point);
                if (this.transform.localScale.z >= 5)
                {

                    // Shrinks by twice the current distance each second, so a target 10 away
                    // shortens it by 20 per second; the check runs before the step, so Z can end
                    // slightly below 5.
                    transform.localScale -= new Vector3(0, 0, dist * 2f * Time.deltaTime);
                }
            }
        }
        else
        {

            GetComponent<MeshRenderer>().enabled = false;
            // The scale is kept while hidden; only the growth mode is reset.
            Inc_Size = true;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.layer == 23)
        {
            Inc_Size = false;
        }
    }
}
