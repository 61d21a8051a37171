using UnityEngine;

public class M6_LastNode : MonoBehaviour
{
    public GameObject CFXLastNode;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Reveals CFXLastNode whenever this object is disabled or destroyed.
    /// </summary>
    void OnDisable()
    {
        CFXLastNode.SetActive(true);
    }
}
