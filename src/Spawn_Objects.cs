using UnityEngine;

/// <summary>
/// A mission marker component: StopArrow_Mi2 shows its arrow while this is enabled.
/// </summary>
public class Spawn_Objects : MonoBehaviour
{
}
