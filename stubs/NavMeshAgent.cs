// Stand-in for Unity's NavMeshAgent (UnityEngine.AI). There is no nav mesh here: an agent with a
// path moves in a straight line toward its destination at its speed each frame, unless stopped.
namespace UnityEngine.AI {

	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		Vector3 destination;
		bool has_path, stopped;

		public bool hasPath { get { return has_path; } }
		public bool SetDestination (Vector3 target) {
			destination = target;
			has_path = true;
			return true;
		}
		public void Stop () { stopped = true; }
		public void Resume () { stopped = false; }
		public void ResetPath () { has_path = false; }

		internal override void tick () {
			if (!has_path || stopped) return;
			transform.position = Vector3.MoveTowards (transform.position, destination, speed * Time.deltaTime);
			if (transform.position == destination) has_path = false;
		}
	}
}
