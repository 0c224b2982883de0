/*
 * Ends the level when this object is down to a single child: it sets the static winChk, plays the
 * chosen player's "win" trigger, calls GameManager's LevelComplete five seconds later and releases
 * its children.
 */
using UnityEngine;

public class LevelCompeteSc : MonoBehaviour
{
    public static int Lcount;

    public static int count;

    public GameObject[] players;
    [HideInInspector]public Animator playerAnim;

    public static bool winChk;

    void Start()
    {
        for (int i = 0; i < players.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("playerId"))
            {
                playerAnim = players[i].GetComponent<Animator>();
            }
        }
        // Counts the children beyond the one that remains at the win, e.g. 6 children give 5.
        Lcount = gameObject.transform.childCount - 1;
      
    }

    void Update()
    {
        count = gameObject.transform.childCount;
        if (count == 1)
        {
            winChk = true;
            playerAnim.SetTrigger("win");
            Invoke("LevelComplete", 5f);           
            // Detaching brings childCount to 0, so the next Update no longer sees 1 and the win
            // steps run only once.
            gameObject.transform.DetachChildren();
        }
    }

    public void LevelComplete()
    {
        GameManager.instance.LevelComplete();

       
    }
}
