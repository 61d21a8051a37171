/*
 * A bullet in the trigger plays the death animation. With ShowVideo set, it also shows BorderObj
 * and disables the component, and later bullets are then ignored.
 */
using UnityEngine;

public class MI_12_Video : MonoBehaviour
{
    public Animation My_Anim;
    public bool ShowVideo;
    public GameObject BorderObj;

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Blt") && enabled)
        {
            My_Anim.CrossFade("Death");
            if (ShowVideo)
            {
                BorderObj.SetActive(true);
                enabled = false;
            }
        }
    }
}
