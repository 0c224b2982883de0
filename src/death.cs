/*
 * Controls a civilian pedestrian that walks a loop of waypoints with a NavMeshAgent. Hits tagged
 * shoot, tank or car stop it and play the death animation but leave its collider on, so a
 * shootPoint trigger can revive it. A punchBox hit instead shows deathPanel with a message,
 * disables the collider and calls GameManager.instance.GameOver after 3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class death : MonoBehaviour
{
    public GameObject deathPanel;
    public Text textWritten;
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
        if(other.tag == "shoot" || other.tag == "tank")
        {
            nav.isStopped = true;
            gameObject.GetComponent<AudioSource>().enabled = true;
            gameObject.GetComponent<Animator>().SetBool("death", true);
        }
        else if (other.tag == "car")
        {
            nav.isStopped = true;
            gameObject.GetComponent<AudioSource>().enabled = true;
            gameObject.GetComponent<Animator>().SetBool("death", true);
        }
        else if (other.tag == "shootPoint")
        {
            gameObject.GetComponent<Animator>().SetBool("live", true);
            gameObject.GetComponent<Animator>().SetBool("death", false);
            // Revival resumes the agent toward the same waypoint, since positionTarget was not
            // changed.
            nav.isStopped = false;
        }
        else if (other.tag == "punchBox")
        {
            deathPanel.SetActive(true);
            nav.isStopped = true;
            textWritten.text = "you killed a civilian";
            // With the collider off, no later trigger, shootPoint included, can revive it before
            // GameOver runs.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<AudioSource>().enabled = true;
            gameObject.GetComponent<Animator>().SetBool("death", true);
            Invoke("GameOver", 3f);
        }
        else if (other.tag == "point")
        {
            // After the last waypoint count wraps to 0, so the walk loops.
            if (count < wayPoints.Length - 1)
            {
                count = count + 1;
                // The collider is off for 3 seconds so one point cannot advance count twice; BoxOn
                // restores it.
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
        // Unlike carOffSc there is no enabled check, so this relies on the agent staying enabled.
        nav.SetDestination(positionTarget);
    }
    public void wayPointFun()
    {
        for (int i = 0; i < wayPoints.Length; i++)
        {
            if (i == count)
            {
                positionTarget = new Vector3(wayPoints[i].transform.position.x, wayPoints[i].transform.position.y, wayPoints[i].transform.position.z);
            }
        }
    }
}
