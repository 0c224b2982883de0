/*
 * Swaps a free cat for a caged one when the player reaches this trigger.
 */
using UnityEngine;

public class catSc : MonoBehaviour
{
	public GameObject cat;
    public GameObject catinCage;
    public GameObject[] Players;
    public GameObject[] cats;
   
    // Start is called before the first frame update
    void Start()
    {
        // cats must line up by index with Players; if several players are active, the last active
        // one decides.
        if (!catinCage)
        {
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].activeInHierarchy)
                {
                    catinCage = cats[i];
                }

            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Destroy(cat);
            catinCage.SetActive(true);
            // Removing the MapMarker before hiding this object takes the cat off the mini map.
            Destroy(gameObject.GetComponent<MapMarker>());
            gameObject.SetActive(false);
        }
    }
}
