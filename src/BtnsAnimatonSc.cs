/*
 * Switches this object's Animator between its "inc" and "dec" flags as objects tagged "short"
 * enter and leave its 2D trigger.
 */
using UnityEngine;

public class BtnsAnimatonSc : MonoBehaviour {

    public int count;

	void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "short")
        {
            Debug.Log("collide");
            // Both flags are set together in each callback, so after either event exactly one of
            // "inc" and "dec" is true.
            gameObject.GetComponent<Animator>().SetBool("inc", true);
            gameObject.GetComponent<Animator>().SetBool("dec", false);
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "short")
        {
            Debug.Log("collide Exit");
            gameObject.GetComponent<Animator>().SetBool("inc", false);
            gameObject.GetComponent<Animator>().SetBool("dec", true);
        }
    }

}
