/*
 * Controls a civilian car that patrols wayPoints with a NavMeshAgent. A shoot, tank, car or
 * punchBox collider wrecks it: the agent stops, the BoxCollider goes off so no later trigger
 * reaches it, the AudioSource is enabled and the flame shows. Touching a point collider moves it
 * on to the next waypoint.
 */
using UnityEngine;

public class carOffSc : MonoBehaviour
{
    public GameObject flame;
    public UnityEngine.AI.NavMeshAgent nav;
    public GameObject[] wayPoints;
    int count;
    Vector3 positionTarget;
    void Start()
    {
        wayPointFun();
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "shoot" || other.tag == "tank")
        {
            nav.isStopped = true;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<AudioSource>().enabled = true;
            flame.SetActive(true);
        }
        else if (other.tag == "car")
        {
            nav.isStopped  = true;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<AudioSource>().enabled = true;
            flame.SetActive(true);
        }
        else if (other.tag == "punchBox")
        {
            nav.isStopped = true;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<AudioSource>().enabled = true;
            flame.SetActive(true);
        }
        else if (other.tag == "point")
        {
            // After the last waypoint count wraps to 0, so the patrol loops.
            if (count < wayPoints.Length - 1)
            {
                count = count + 1;
                // The collider is off for 3 seconds so the same point trigger cannot advance count
                // twice; BoxOn turns it back on.
                gameObject.GetComponent<BoxCollider>().enabled = false;
                wayPointFun();
                Invoke("BoxOn", 3f);
            }
            else
            {
                count = 0;
                gameObject.GetComponent<BoxCollider>().enabled = false;
                wayPointFun();
                Invoke("BoxOn", 3f);
            }
        }
    }
    void BoxOn()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }
    void GameOver()
    {
        GameManager.instance.GameOver();
    }
    void Update()
    {
        // SetDestination is skipped while the agent is disabled, as carThrowSc does to a grabbed
        // car's agent.
        if (nav.enabled == true)
        {
            nav.SetDestination(positionTarget);
        }
    }
    public void wayPointFun()
    {
        // Picks the waypoint at index count and copies its position; with an empty array
        // positionTarget keeps its last value, the zero vector at first.
        for (int i = 0; i < wayPoints.Length; i++)
        {
            if (i == count)
            {
                positionTarget = new Vector3(wayPoints[i].transform.position.x, wayPoints[i].transform.position.y, wayPoints[i].transform.position.z);
            }
        }
    }
}
