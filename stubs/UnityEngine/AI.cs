// Stand-in for the Unity engine's navigation: an agent walks straight to its destination.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        public Vector3 destination;
        bool hasPath;

        public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
        public void Stop() => isStopped = true;

        /// <summary>A physics step: speed * dt straight toward the destination, unless stopped or disabled.</summary>
        internal void Walk(float dt)
        {
            if (!hasPath || isStopped || !enabled) return;
            Vector3 to = destination - transform.position;
            transform.position = to.magnitude <= speed * dt ? destination : transform.position + to.normalized * speed * dt;
        }
    }
}

namespace UnityEngine.Experimental.AI
{
    /// <summary>Holds the namespace that a script names; nothing in it is used.</summary>
    public static class Placeholder { }
}
