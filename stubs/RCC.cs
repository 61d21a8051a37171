// Plain stand-in for Realistic Car Controller (global RCC_* types) and for bl_MiniMap, written from
// the calls in src/: the car camera's player car, the car controller's speed and limits, the
// customization calls that set those limits, the AI car's chase target, and the minimap's target.
// No driving physics: the host moves the player's car, and the controller reads its speed (km/h)
// from how far it moved in the frame. The AI car drives straight at its chase target at its top
// speed. bl_MiniMap.Instance makes a minimap object if the scene has none.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
	public Transform _playerCar;

	public Transform playerCar { get { return _playerCar; } }

	public void SetPlayerCar(GameObject car)
	{
		_playerCar = car.transform;
	}
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	// Top speed in km/h, and the engine's torque.
	public float maxspeed = 220f;
	public float engineTorque = 2000f;
	// Current speed in km/h.
	public float speed;
	Vector3 lastPosition;

	void OnEnable()
	{
		lastPosition = transform.position;
		speed = 0f;
	}

	void Update()
	{
		if (Time.deltaTime <= 0f) return;
		speed = Vector3.Distance(transform.position, lastPosition) / Time.deltaTime * 3.6f;
		lastPosition = transform.position;
	}
}

public static class RCC_Customization
{
	public static void SetMaximumSpeed(RCC_CarControllerV3 car, float maxSpeed)
	{
		car.maxspeed = maxSpeed;
	}

	public static void SetMaximumTorque(RCC_CarControllerV3 car, float maxTorque)
	{
		car.engineTorque = maxTorque;
	}
}

public class RCC_AICarController : MonoBehaviour
{
	const float StopDistance = 5f;

	public Transform targetChase;

	// Turns toward the target and closes in at the car's top speed, stopping StopDistance short.
	void Update()
	{
		if (targetChase == null) return;
		Vector3 toTarget = targetChase.position - transform.position;
		toTarget.y = 0f;
		float distance = toTarget.magnitude;
		if (distance <= StopDistance) return;
		RCC_CarControllerV3 car = GetComponent<RCC_CarControllerV3>();
		float metresPerSecond = (car != null ? car.maxspeed : 100f) / 3.6f;
		transform.rotation = Quaternion.LookRotation(toTarget);
		transform.position += toTarget / distance * Mathf.Min(metresPerSecond * Time.deltaTime, distance - StopDistance);
	}
}

public class bl_MiniMap : MonoBehaviour
{
	static bl_MiniMap instance;

	// The object the minimap centres on.
	public GameObject m_Target;

	public static bl_MiniMap Instance
	{
		get
		{
			if (instance == null) instance = new GameObject("bl_MiniMap").AddComponent<bl_MiniMap>();
			return instance;
		}
	}

	void Awake()
	{
		if (instance == null) instance = this;
	}
}
