/*
 * When a Player-tagged collider enters, removes this object's MapMarker, hides this object and
 * activates every enemy in the list; because the object is hidden, the trigger cannot fire again
 * while it stays inactive.
 */
using UnityEngine;

public class enemyOn : MonoBehaviour
{
    public GameObject[] enemy;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {

            Destroy(GetComponent<MapMarker>());

            gameObject.SetActive(false);

            foreach (var item in enemy)
            {
                item.SetActive(true);
            }
        }
    }
}
