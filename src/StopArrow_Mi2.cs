/*
 * Each frame, shows the arrow's mesh renderer exactly when the linked Spawn_Objects is enabled,
 * writing only when the two differ.
 */
using UnityEngine;

public class StopArrow_Mi2 : MonoBehaviour
{

	public Spawn_Objects My_SpawnObj;
	public MeshRenderer Arrow_Display;

	void Start()
	{

	}

	void Update()
	{
		if(!My_SpawnObj.enabled && Arrow_Display.enabled)
		{
			Arrow_Display.enabled = false;
		}
		if(My_SpawnObj.enabled && !Arrow_Display.enabled)
		{
			Arrow_Display.enabled = true;
		}
	}
}
