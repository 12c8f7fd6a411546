// Stand-in for Unity 4's NavMeshAgent: walks its transform straight toward the destination at speed, facing the way it goes.
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance, baseOffset;
		public bool hasPath;
		public Vector3 velocity;
		Vector3 target;

		public Vector3 destination { get { return target; } set { SetDestination(value); } }

		public bool SetDestination(Vector3 target)
		{
			this.target = target;
			hasPath = true;
			return true;
		}

		public void Stop()
		{
			hasPath = false;
			velocity = Vector3.zero;
		}

		void Update()
		{
			velocity = Vector3.zero;
			Vector3 to = target - transform.position;
			float left = to.magnitude - stoppingDistance;
			if (!hasPath || left <= 0f) return;
			Vector3 dir = to.normalized;
			transform.position += dir * Mathf.Min(speed * Time.deltaTime, left);
			if (Time.deltaTime > 0f) velocity = dir * speed;
			if (dir.x != 0f || dir.z != 0f) transform.rotation = Quaternion.LookRotation(new Vector3(dir.x, 0f, dir.z));
		}
	}
}
