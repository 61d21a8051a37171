/*
 * Keeps one instance reachable through Instance; any later copy destroys its own GameObject in
 * Awake.
 */
using UnityEngine;

public class Mi_16_Set : MonoBehaviour
{
    private static Mi_16_Set instance = null;
    public static Mi_16_Set Instance { get { return instance; } }

    void Awake()
    {
        if ((instance != null) && (instance != this))
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
    }
}
