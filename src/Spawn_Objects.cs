// Stands in for the game's missing Spawn_Objects script; a plain stand-in written from its caller
// (StopArrow_Mi2 reads only whether it is enabled).
using UnityEngine;

/// <summary>
/// A mission marker component: StopArrow_Mi2 shows its arrow while this is enabled.
/// </summary>
public class Spawn_Objects : MonoBehaviour
{
}
