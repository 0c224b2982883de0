// Stand-in for Simple Waypoint System (SWS): movers along waypoints.
using DG.Tweening;
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Transform[] waypoints;
        public float speed = 5;
        public Tween tween;
        public void StartMove() { }
        public void Pause(float seconds = 0) { }
        public void Resume() { }
    }

    public class navMove : MonoBehaviour
    {
        public void Stop() { }
    }
}
