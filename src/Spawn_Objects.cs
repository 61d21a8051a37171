// The game's Spawn_Objects script, missing from the first commit, written from its caller
// (StopArrow_Mi2 reads only whether it is enabled).
using UnityEngine;

/// <summary>
/// A mission marker component: StopArrow_Mi2 shows its arrow while this is enabled.
/// </summary>
public class Spawn_Objects : MonoBehaviour
{
}
