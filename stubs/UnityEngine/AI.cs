// Stand-in for Unity's navigation (UnityEngine.AI), not Unity's code: no navmesh, the agent walks
// straight at its destination.
namespace UnityEngine.AI {

    public class NavMeshAgent : Behaviour {
        Vector3? destination;
        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }

        public bool SetDestination(Vector3 target) {
            destination = target;
            return true;
        }

        /// <summary>
        /// Moves toward the destination each frame until within stoppingDistance.
        /// </summary>
        internal override void Simulate() {
            if (enabled && destination is Vector3 target && Vector3.Distance(transform.position, target) > stoppingDistance) {
                transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
            }
        }
    }
}
