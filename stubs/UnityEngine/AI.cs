// Stand-in for the Unity engine's navigation: an agent walks straight to its destination.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        public Vector3 destination;
        public bool SetDestination(Vector3 target) { destination = target; return true; }
        public void Stop() => isStopped = true;
    }
}

namespace UnityEngine.Experimental.AI
{
    /// <summary>Holds the namespace that a script names; nothing in it is used.</summary>
    public static class Placeholder { }
}
