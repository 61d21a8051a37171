// The game's Show_Dir script, missing from the first commit, written from its caller
// (Car_Dir aims the guidance arrow at Look_To).
using UnityEngine;

/// <summary>
/// Put on a mission target: the target enabled last is the one the arrow points at.
/// </summary>
public class Show_Dir : MonoBehaviour
{
    public static Transform Look_To;

    void OnEnable()
    {
        Look_To = transform;
    }
}
