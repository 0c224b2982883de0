/*
 * Once this object has one child or none left, starts the lady moving along her spline, plays
 * "run" and disables itself so this happens once.
 */
using UnityEngine;

public class hostageRunSc : MonoBehaviour
{
    public Animator hostgeAnim;

    public static int count;
    public GameObject lady;

    void Start()
    { 
    }

    void Update() 
    {
        count = gameObject.transform.childCount;
        if (count <= 1)
        {
            lady.GetComponent<SWS.splineMove>().StartMove();
            hostgeAnim.SetTrigger("run");
            enabled = false;
        }
    }
}
