/*
 * Shows the arrow mesh and aims it at Show_Dir.Look_To only while the root object is tagged
 * Player, the mission arrow object is active and a mission is running; in every other case the
 * mesh is hidden.
 */
using UnityEngine;

public class Car_Dir : MonoBehaviour
{
    public Transform RootObj;
    public MeshRenderer MyMesh_Arrow;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if ((RootObj.tag.Equals("Player")) && (Mission_Stuff.Instance.Arrow.activeSelf))
        {
            if (Mission_Stuff.misn_running)
            {
                // The enabled flag is written only when it differs, not on every frame.
                if (!MyMesh_Arrow.enabled)
                {
                    MyMesh_Arrow.enabled = true;
                }
                transform.LookAt(Show_Dir.Look_To);
            }
            else if (!Mission_Stuff.misn_running)
            {
                if (MyMesh_Arrow.enabled)
                {
                    MyMesh_Arrow.enabled = false;
                }
            }
        }
        else
        {
            if (MyMesh_Arrow.enabled)
            {
                MyMesh_Arrow.enabled = false;
            }
        }
    }
}
