/*
 * Activates the listed buttons when the third character (playerId 2) is selected; otherwise they
 * keep their scene state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player3Button : MonoBehaviour
{
    public GameObject[] Buttons;
    void Start()
    {
        if (PlayerPrefs.GetInt("playerId") == 2)
        {
            foreach (GameObject button in Buttons)
            {
                button.SetActive(true);
            }
        }
    }
}
