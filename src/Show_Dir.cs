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
