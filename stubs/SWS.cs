// Plain stand-in for Simple Waypoint System (namespace SWS), written from the calls in src/:
// PathManager holds a path's waypoints; navMove walks its NavMeshAgent from waypoint to waypoint;
// splineMove moves its own transform along the waypoints. Both start on Start (navMove only if
// onStart), walk from where they stand to the first waypoint, then on round the path, looping.
// For the host: PathManager.waypoints is set as a scene would; navMove.onStart (default true) says
// whether the mover starts by itself.
using UnityEngine;
using UnityEngine.AI;

namespace SWS
{
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints = new Transform[0];
	}

	public class navMove : MonoBehaviour
	{
		const float ReachDistance = 0.1f;

		public PathManager pathContainer;
		public bool onStart = true;
		// True from StartMove / SetPath until the path's first waypoint is reached.
		public bool moveToPath;
		int next;
		bool moving, paused;
		NavMeshAgent agent;

		NavMeshAgent Agent
		{
			get
			{
				if (agent == null) agent = GetComponent<NavMeshAgent>();
				return agent;
			}
		}

		void Start()
		{
			if (onStart) StartMove();
		}

		// Starts the current path: to its first waypoint, then on round it.
		public void StartMove()
		{
			if (pathContainer == null || pathContainer.waypoints.Length == 0) return;
			CancelInvoke("Resume");
			moveToPath = true;
			next = 0;
			moving = true;
			paused = false;
			if (Agent != null)
			{
				Agent.isStopped = false;
				Agent.SetDestination(pathContainer.waypoints[next].position);
			}
		}

		// Switches to another path and starts it.
		public void SetPath(PathManager path)
		{
			pathContainer = path;
			StartMove();
		}

		// Halts on the spot; after seconds (if above 0) it resumes by itself.
		public void Pause(float seconds)
		{
			paused = true;
			if (Agent != null) Agent.isStopped = true;
			if (seconds > 0f) Invoke("Resume", seconds);
		}

		public void Resume()
		{
			CancelInvoke("Resume");
			paused = false;
			if (moving && Agent != null) Agent.isStopped = false;
		}

		// Ends the movement; StartMove begins the path again.
		public void Stop()
		{
			CancelInvoke("Resume");
			moving = false;
			paused = false;
			moveToPath = false;
			if (Agent != null) Agent.isStopped = true;
		}

		void Update()
		{
			if (!moving || paused || pathContainer == null || Agent == null || !Agent.enabled) return;
			Transform[] points = pathContainer.waypoints;
			if (next >= points.Length) next = 0;
			if (Vector3.Distance(transform.position, points[next].position) > Agent.stoppingDistance + ReachDistance) return;
			if (next == 0) moveToPath = false;
			next = (next + 1) % points.Length;
			Agent.SetDestination(points[next].position);
		}
	}

	public class splineMove : MonoBehaviour
	{
		const float ReachDistance = 0.01f;

		public PathManager pathContainer;
		public float speed = 5f;
		// The waypoint last reached.
		public int currentPoint;
		int next;
		bool moving, paused;

		void Start()
		{
			StartMove();
		}

		// Starts the path: to its first waypoint, then on round it.
		public void StartMove()
		{
			if (pathContainer == null || pathContainer.waypoints.Length == 0) return;
			CancelInvoke("Resume");
			currentPoint = 0;
			next = 0;
			moving = true;
			paused = false;
		}

		// Halts on the spot; after seconds (if above 0) it resumes by itself.
		public void Pause(float seconds)
		{
			paused = true;
			if (seconds > 0f) Invoke("Resume", seconds);
		}

		public void Resume()
		{
			CancelInvoke("Resume");
			paused = false;
		}

		public void ChangeSpeed(float value)
		{
			speed = value;
		}

		void Update()
		{
			if (!moving || paused || pathContainer == null) return;
			Transform[] points = pathContainer.waypoints;
			if (next >= points.Length) next = 0;
			Vector3 target = points[next].position;
			if (target != transform.position) transform.LookAt(target);
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
			if (Vector3.Distance(transform.position, target) > ReachDistance) return;
			currentPoint = next;
			next = (next + 1) % points.Length;
		}
	}
}
