/*
 * Scrolls the renderer's main texture offset, starting from its initial value, by Speed_x and
 * Speed_y per second. An object named Plane scrolls from the start. Others scroll only while a
 * Player-tagged collider is inside the trigger, and any of them stops when one exits.
 */
using UnityEngine;

public class Water_Flow : MonoBehaviour {
	public float Speed_x = 0.1f;
	public float Speed_y = 0.1f;

	float cur_x;
	float cur_y;

	bool StrtWorking;

	void Awake()
	{
		cur_x  = GetComponent<Renderer>().material.mainTextureOffset.x;
		cur_y  = GetComponent<Renderer>().material.mainTextureOffset.y;
	}

	void Start()
	{
		StrtWorking = false;

		if(transform.name.Equals ("Plane"))
		{
			StrtWorking = true;
		}
	}

	void FixedUpdate ()
	{
		if(StrtWorking)
		{
			cur_x = cur_x + Time.deltaTime * Speed_x;
			cur_y = cur_y + Time.deltaTime * Speed_y;

			GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(cur_x, cur_y));

		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.CompareTag("Player"))
		{
			StrtWorking = true;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if(col.CompareTag("Player"))
		{
			StrtWorking = false;

		}
	}
}
