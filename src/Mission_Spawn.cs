using UnityEngine;

/// <summary>
/// Spawns the mission giver while the player is in the trigger and no mission runs. Hides itself
/// once the progress saved under its name reaches 2.
/// </summary>
public class Mission_Spawn : MonoBehaviour
{
    public GameObject MissionMan;
    /// <summary>
    /// Static and shared by all spawn points. Only the latest spawn is tracked, and leaving any
    /// trigger destroys it.
    /// </summary>
    public static GameObject Spawnable_MissionMan;
    /// <summary>
    /// canSpawn blocks a second spawn until the player leaves the trigger.
    /// </summary>
    private bool canSpawn;

    // Use this for initialization
    void Start()
    {
        canSpawn = true;
    }

    // Update is called once per frame
    void Update()
    {
        // The progress key is the object name, matching the "M"+n keys written by IncLevel.
        if (PlayerPrefs.GetInt((transform.name)) >= 2)
        {
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if ((col.CompareTag("Player")) && (!Mission_Stuff.misn_running))
        {
            Spawn_CH();
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            DeSpawn_CH();
        }
    }

    void Spawn_CH()
    {
        if (canSpawn)
        {
            // M4 appears only when M3 progress equals 2. canSpawn is still cleared, so nothing spawns
            // until the player enters again.
            if (name.Equals("M4"))
            {
                if (PlayerPrefs.GetInt("M3") == 2)
                {
                    Spawnable_MissionMan = Instantiate(MissionMan, transform.position, transform.rotation) as GameObject;
                }
            }
            else
            {
                Spawnable_MissionMan = Instantiate(MissionMan, transform.position, transform.rotation) as GameObject;
            }
            canSpawn = false;
        }
    }

    void DeSpawn_CH()
    {
        canSpawn = true;
        Destroy(Spawnable_MissionMan);
    }
}
