/*
 * Stand-in for the game engine's navigation agent (UnityEngine.AI): while enabled it moves its
 * object straight towards the destination at its speed. There is no navigation mesh.
 */
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool autoBraking = true;
        public Vector3 destination;

        public float remainingDistance => Vector3.Distance(transform.position, destination);

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Awake() => destination = transform.position;

        void Update() => transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
    }
}

namespace UnityEngine.Analytics
{
    /// <summary>The engine's analytics, which the menu imports and does not call.</summary>
    public static class Analytics { }
}
