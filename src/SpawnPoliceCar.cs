using UnityEngine;

/// <summary>
/// Holds the number of police cars in play: Police_Spawner adds one per spawn, and each police
/// car's Find_Player takes one off when it leaves play.
/// </summary>
public class SpawnPoliceCar : MonoBehaviour
{
    public static int Rcc_Pol_CNT = 0;
}
