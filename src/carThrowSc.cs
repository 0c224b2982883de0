/*
 * Picks up and throws a car. A car-tagged collider entering the trigger becomes vehicle, and Throw
 * starts the carThrow animation. 0.5 s later up shows circleMagnet and glues the vehicle to the
 * player. 1.1 s after that, carThr releases it with a forward force and shows PowerLine, which
 * lineOff hides 0.7 s later.
 */
using UnityEngine;

public class carThrowSc : MonoBehaviour
{
    private bool throwChk;
    public GameObject vehicle;
    public Transform player;
    public Animator playerAnim;
    public GameObject circleMagnet;
    public GameObject PowerLine;
    void Start()
    {

    }
    void Update()
    {
        // Copying the player's position and rotation every frame is what lines the car's forward
        // up with the player's at release.
        if(vehicle != null && throwChk == true)
        {
            vehicle.gameObject.transform.position = player.transform.position;
            vehicle.gameObject.transform.rotation = player.transform.rotation;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "car")
        {
            Debug.Log("Trigger");
            vehicle = other.gameObject;
            // A car with gravity on becomes kinematic with gravity off; one with a NavMeshAgent
            // then has the agent disabled and the body set non-kinematic.
            if(other.gameObject.GetComponent<Rigidbody>().useGravity == true)
            {
                other.gameObject.GetComponent<Rigidbody>().useGravity = false;
                other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            }
            if(other.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>())
            {
                other.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
                other.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
    }
    void chkFalse()
    {
        throwChk = false;
    }
    public void Throw()
    {
        playerAnim.SetTrigger("carThrow");
        Invoke("up", 0.5f);
    }
    void up()
    {
        circleMagnet.SetActive(true);
        throwChk = true;
        Invoke("carThr", 1.1f);
    }
    void carThr()
    {
        circleMagnet.SetActive(false);
        PowerLine.SetActive(true);
        if (vehicle != null)
        {
            // Released to physics and gravity; force is along the car's own forward, which equals
            // the player's after carrying.
            vehicle.GetComponent<Rigidbody>().isKinematic = false;
            vehicle.GetComponent<Rigidbody>().useGravity = true;
            vehicle.GetComponent<Rigidbody>().AddForce(vehicle.transform.forward * 5000.0f);
        }
        // vehicle is kept after the throw, so a later Throw carries the same car unless another
        // car trigger replaced it.
        throwChk = false;
        Invoke("lineOff", 0.7f);
    }
    void lineOff()
    {
        PowerLine.SetActive(false);
    }
    void animOff()
    {
        playerAnim.SetBool("carThrow", false);
    }
}
