/*
 * Stand-in for the game engine's navigation agent (UnityEngine.AI): while enabled it moves its
 * object straight towards the destination at its speed. There is no navigation mesh. A new
 * destination's path is pending until the agent's first Update in a later frame; until then the
 * agent keeps to its old path, and remainingDistance is what is left of that one. Reading
 * remainingDistance of a disabled agent logs an error, as the engine does.
 */
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool autoBraking = true;
        Vector3 target, path;
        int asked = -1;

        public Vector3 destination
        {
            get => target;
            set
            {
                target = value;
                asked = Engine.frame;
            }
        }

        public bool pathPending => asked >= 0;

        public float remainingDistance
        {
            get
            {
                if (!enabled) Debug.LogError("remainingDistance can only be read on an active agent.");
                return Vector3.Distance(transform.position, path);
            }
        }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Awake() => target = path = transform.position;

        void Update()
        {
            if (pathPending && Engine.frame > asked)
            {
                path = target;
                asked = -1;
            }
            transform.position = Vector3.MoveTowards(transform.position, path, speed * Time.deltaTime);
        }
    }
}

namespace UnityEngine.Analytics
{
    /// <summary>The engine's analytics, which the menu imports and does not call.</summary>
    public static class Analytics { }
}
