/*
 * On player contact, shows a message panel with msg and reveals a cage.
 */
using UnityEngine;
using UnityEngine.UI;

public class girlInfoMsg : MonoBehaviour
{
    public GameObject cage;
    public Image textPanel;
    public Text msgText;
    public string msg;
    public GameObject[] Players;
    public GameObject[] cages;

    // Start is called before the first frame update
    void Start()
    {
        // Without an assigned cage, picks the cages entry at the index of the active player; the
        // last active player wins.
        if (!cage)
        {
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].activeInHierarchy)
                {
                    cage = cages[i];
                }

            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag =="Player")
        {
            textPanel.gameObject.SetActive(true);
            // cage stays null if no player was active at Start and none was assigned.
            cage.SetActive(true);
            msgText.text = "" + msg;
        }
    }
}
