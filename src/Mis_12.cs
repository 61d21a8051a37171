/*
 * On enable, hides the fire button and sets the projectile camera from the shared
 * ShootableWeapon.isTerrorist value: 0 turns the camera on, and any other value leaves it off.
 * Only the values 0 and 1 are reset to -1. Each frame it can turn to face TargetPos, and the fire
 * button is shown again on disable.
 */
using UnityEngine;

public class Mis_12 : MonoBehaviour
{
    public bool LookAt;
    public Transform TargetPos;
    public Camera Projectile_Cams;
    // Use this for initialization
    void OnEnable()
    {
        Projectile_Cams.enabled = false;
        Get_PlayerCar.Instance.FireBtn.SetActive(false);
        if (Opsive.ThirdPersonController.ShootableWeapon.isTerrorist == 0)
        {
            Projectile_Cams.enabled = true;
            Opsive.ThirdPersonController.ShootableWeapon.isTerrorist = -1;
        }
        else if (Opsive.ThirdPersonController.ShootableWeapon.isTerrorist == 1)
        {
            Projectile_Cams.enabled = false;
            Opsive.ThirdPersonController.ShootableWeapon.isTerrorist = -1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (LookAt)
        {
            transform.LookAt(TargetPos);
        }
    }

    void OnDisable()
    {
        Get_PlayerCar.Instance.FireBtn.SetActive(true);
    }
}
