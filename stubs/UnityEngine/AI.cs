// Stand-in for the Unity engine's navigation (UnityEngine.AI): no navmesh; while enabled the agent
// moves its transform straight toward the destination and stops within stoppingDistance.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool updatePosition = true;
		public bool updateRotation = true;
		Vector3? destination;

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return true;
		}

		Vector3 ahead { get { return destination.HasValue ? destination.Value - transform.position : Vector3.zero; } }

		public float remainingDistance { get { return ahead.magnitude; } }

		public Vector3 desiredVelocity { get { return remainingDistance > stoppingDistance ? ahead.normalized * speed : Vector3.zero; } }

		void Update ()
		{
			if (updatePosition && remainingDistance > stoppingDistance) {
				transform.position = transform.position + ahead.normalized * System.Math.Min (speed * Time.deltaTime, remainingDistance);
			}
		}
	}
}
