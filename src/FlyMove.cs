/*
 * Shows the fly-move button and hides the run-move button while the chosen character's Animator
 * has its Fly bool set, and does the reverse otherwise.
 */
using UnityEngine;

public class FlyMove : MonoBehaviour
{
    public GameObject Player1, Player2, Player3, FlyMoveButton, RunMoveButton;
    private GameObject CurrentPlayer;
    private void OnEnable()
    {
        // playerId picks the character; a value other than 0, 1 or 2 leaves CurrentPlayer unset.
        if (PlayerPrefs.GetInt("playerId") == 0) CurrentPlayer = Player1;
        else if (PlayerPrefs.GetInt("playerId") == 1) CurrentPlayer = Player2;
        else if (PlayerPrefs.GetInt("playerId") == 2) CurrentPlayer = Player3;
    }
    void Update()
    {
        if (CurrentPlayer.GetComponent<Animator>().GetBool("Fly"))
        {
            FlyMoveButton.SetActive(true);
            RunMoveButton.SetActive(false);
        }
        else
        {
            RunMoveButton.SetActive(true);
            FlyMoveButton.SetActive(false);
        }
    }

}
