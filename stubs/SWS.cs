// Stand-in for Simple Waypoint System (SWS): movers along waypoints. A host gives splineMove its
// path as waypoints (the scene's path container's points); the path is straight from point to point.
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Transform[] waypoints;
        /// <summary>Units per second along the path.</summary>
        public float speed = 5;
        /// <summary>The path tween; null before StartMove.</summary>
        public Tween tween;

        /// <summary>Puts the object on the first waypoint and runs it along the rest, facing along the path;
        /// a second call starts over.</summary>
        public void StartMove()
        {
            tween?.Kill();
            Vector3[] p = System.Array.ConvertAll(waypoints, w => w.position);
            float[] at = new float[p.Length];
            for (int i = 1; i < p.Length; i++) at[i] = at[i - 1] + Vector3.Distance(p[i - 1], p[i]);
            float length = at[p.Length - 1];
            tween = new Tweener(this, length / speed, t =>
            {
                float d = t * length;
                int i = 1;
                while (i < p.Length - 1 && at[i] < d) i++;
                if (i >= p.Length) { transform.position = p[0]; return; }
                transform.position = Vector3.Lerp(p[i - 1], p[i], (d - at[i - 1]) / Mathf.Max(at[i] - at[i - 1], 1e-6f));
                transform.rotation = Quaternion.LookRotation(p[i] - p[i - 1]);
            });
            tween.fullPosition = 0;
        }

        /// <summary>Holds the tween; with seconds above 0 it resumes after them.</summary>
        public void Pause(float seconds = 0)
        {
            CancelInvoke("Resume");
            tween?.Play(false);
            if (seconds > 0) Invoke("Resume", seconds);
        }

        public void Resume()
        {
            CancelInvoke("Resume");
            tween?.Play(true);
        }
    }

    public class navMove : MonoBehaviour
    {
        /// <summary>Stops the object's agent.</summary>
        public void Stop() => GetComponent<NavMeshAgent>().Stop();
    }
}
