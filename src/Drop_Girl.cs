using UnityEngine;

public class Drop_Girl : MonoBehaviour
{
    public Animation Girl_Anim;
    public GameObject Girl_Body;
    public GameObject Cames;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Once no mission is running, shows the camera and body, stops the animation and disables
        // itself, so this runs only once.
        if (!Mission_Stuff.misn_running)
        {
            Cames.SetActive(true);

            Girl_Body.SetActive(true);

            Girl_Anim.enabled = false;

            enabled = false;
        }
    }
}
