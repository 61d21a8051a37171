/*
 * Puts AnchorObj back at its default local position (0, 0.97, -0.98) when this trigger stops
 * touching an object on layer 0, 5 or 23; entering such an object does nothing.
 */
using UnityEngine;

public class Character_WallProtect : MonoBehaviour
{
    public Camera MainCams;
    public Transform AnchorObj;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider col)
    {
        if (this.enabled == true)
        {
            if ((col.gameObject.layer == 23)
                || (col.gameObject.layer == 0)
                || (col.gameObject.layer == 5))
            {
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        // Physics trigger messages still reach a disabled component, so this check is what makes
        // disabling it turn the reset off.
        if (this.enabled == true)
        {
            if ((col.gameObject.layer == 23)
            || (col.gameObject.layer == 0)
            || (col.gameObject.layer == 5))
            {
                AnchorObj.localPosition = new Vector3(0, 0.97f, -0.98f);
            }
        }
    }
}
