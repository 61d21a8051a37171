// The game's SpawnPoliceCar script, missing from the first commit, written from its
// callers (Find_Player reads and lowers the count, Police_Spawner raises it).
using UnityEngine;

/// <summary>
/// Holds the number of police cars in play: Police_Spawner adds one per spawn, and each police
/// car's Find_Player takes one off when it leaves play.
/// </summary>
public class SpawnPoliceCar : MonoBehaviour
{
    public static int Rcc_Pol_CNT = 0;
}
