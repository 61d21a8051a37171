/*
 * Disables the assigned Dec_Stamina while this object is active and restores it when the object is
 * deactivated.
 */
using UnityEngine;

public class false_When_Open : MonoBehaviour
{
    public Dec_Stamina Stam_Bug;
    void OnEnable()
    {
        Stam_Bug.enabled = false;
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {
        Stam_Bug.enabled = true;
    }
}
