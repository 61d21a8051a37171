/*
 * Tilts the crane about its local X axis while Up or Down is set, at speed degrees per second,
 * between about 1 and 43 degrees. Crane_Up and Crane_Down raise a flag only while the angle is
 * still inside that range, and StopRotate clears both flags.
 */
using UnityEngine;

public class CraneUpDown : MonoBehaviour
{
    public Transform CraneObj;
    public bool Up;
    public bool Down;
    public float speed = 20f;

    void FixedUpdate()
    {
        if (Up && CraneObj.localEulerAngles.x >= 1f)
        {
            // Example: with speed 20 and a 0.02 s physics step, each step lowers the angle by 0.4
            // degrees.
            CraneObj.localEulerAngles = new Vector3(CraneObj.localEulerAngles.x -
                Time.deltaTime * speed, CraneObj.localEulerAngles.y, CraneObj.localEulerAngles.z);
        }
        else if (Down && CraneObj.localEulerAngles.x <= 43f)
        {
            CraneObj.localEulerAngles = new Vector3(CraneObj.localEulerAngles.x +
                Time.deltaTime * speed, CraneObj.localEulerAngles.y, CraneObj.localEulerAngles.z);
        }
    }


    public void Crane_Up()
    {
        if (CraneObj.localEulerAngles.x >= 1f)
        {
            Up = true;
        }
        else
        {
            Up = false;
        }
    }

    public void Crane_Down()
    {
        if (CraneObj.localEulerAngles.x <= 43f)
        {
            Down = true;
        }
        else
        {
            Down = false;
        }
    }

    public void StopRotate()
    {
        Up = false;
        Down = false;
    }
}
