/*
 * Finishes a level once this object has one child left: plays the win and hostage-run animations,
 * then switches cameras and completes the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerWin : MonoBehaviour
{
    public Animator playerAnim;
    public Animator hostage;

    public GameObject playerCam;
    public GameObject hostageCam;
    public GameObject[] players;
    // Start is called before the first frame update
    void Start()
    {
        // playerAnim ends up as the Animator of the last active entry in players.
        for (int i = 0; i < players.Length; i++)
        {
            if (players[i].activeInHierarchy)
            {
                playerAnim =players[i].GetComponent<Animator>();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // DetachChildren below drops childCount to 0, so this branch runs on one frame only.
        if (gameObject.transform.childCount == 1)
        {
            LevelCompeteSc.winChk = true;
            playerAnim.SetTrigger("win");
            if (hostage)
            {
                hostage.SetTrigger("run");
            }
            transform.DetachChildren();
            // cameras runs 3 s after the win, and Complete 2 s after that, so LevelComplete comes
            // 5 s after the win.
            Invoke("cameras", 3);
            Debug.Log("if working");
           
        }
    }
    void cameras()
    {
        // Without a hostage camera the view stays on the player.
        if (hostageCam)
        {
            playerCam.SetActive(false);
            hostageCam.SetActive(true);
        }
        Invoke("Complete", 2);
    }
    void Complete()
    {
        GameManager.instance.LevelComplete();
    }
}
