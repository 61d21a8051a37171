using UnityEngine;

/// <summary>
/// Singleton that sends a police car after the player for each crime.
/// </summary>
public class Police_Spawner : MonoBehaviour
{
    private static Police_Spawner instance = null;
    public static Police_Spawner Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// The police car prefab; its Find_Player sets the chase on enable.
    /// </summary>
    public Transform PoliceCar;
    /// <summary>
    /// How far behind the player the car appears.
    /// </summary>
    public float Spawn_Distance = 40f;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        else
        {
            instance = this;
        }
    }

    /// <summary>
    /// Spawns one police car from the PoliceRCC pool behind the player, facing the way the player
    /// faces, and counts it in SpawnPoliceCar.Rcc_Pol_CNT.
    /// </summary>
    public void Calling_PoliceStation()
    {
        Transform player = Get_PlayerCar.Instance.MainPlayer.transform;
        Vector3 pos = player.position - player.forward * Spawn_Distance;
        PathologicalGames.PoolManager.Pools["PoliceRCC"].Spawn(PoliceCar, pos, player.rotation);
        SpawnPoliceCar.Rcc_Pol_CNT++;
    }
}
