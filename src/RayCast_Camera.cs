using UnityEngine;

/// <summary>
/// On the camera: each frame casts a ray straight ahead and keeps where it hits.
/// </summary>
public class RayCast_Camera : MonoBehaviour
{
    /// <summary>
    /// The last point the forward ray hit; kept while the ray hits nothing.
    /// </summary>
    public static Vector3 Hit_Point;
    /// <summary>
    /// True while the forward ray hits something.
    /// </summary>
    public static bool Hit_Found;

    public float Ray_Length = 500f;

    void Update()
    {
        RaycastHit hit;
        Hit_Found = Physics.Raycast(transform.position, transform.forward, out hit, Ray_Length);
        if (Hit_Found)
        {
            Hit_Point = hit.point;
        }
    }
}
