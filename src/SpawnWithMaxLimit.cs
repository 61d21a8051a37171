using UnityEngine;

/// <summary>
/// Keeps the streets filled: every Spawn_Delay seconds one citizen is spawned from the "Spawn"
/// pool at a random point, while fewer than Max_Limit are out.
/// </summary>
public class SpawnWithMaxLimit : MonoBehaviour
{
    /// <summary>
    /// Citizens out of the pool right now.
    /// </summary>
    public static int SpawnMax = 0;

    public Transform[] Citizens;
    public Transform[] Spawn_Points;
    public int Max_Limit = 20;
    public float Spawn_Delay = 1f;

    void Start()
    {
        // The count is static, so a reloaded scene starts it again from zero.
        SpawnMax = 0;
        InvokeRepeating("Spawn_Citizen", Spawn_Delay, Spawn_Delay);
    }

    void Spawn_Citizen()
    {
        if (SpawnMax < Max_Limit)
        {
            Transform citizen = Citizens[Random.Range(0, Citizens.Length)];
            Transform point = Spawn_Points[Random.Range(0, Spawn_Points.Length)];
            PathologicalGames.PoolManager.Pools["Spawn"].Spawn(citizen, point.position, point.rotation);
            SpawnMax++;
        }
    }
}
