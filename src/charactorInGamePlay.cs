/*
 * Activates the entry of charactors whose index equals the saved playerId and leaves the rest
 * unchanged; with no saved id the key reads as 0, so the first entry is activated.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class charactorInGamePlay : MonoBehaviour
{
    public GameObject[] charactors;
 

    void Start()
    {
        for (int i = 0; i < charactors.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("playerId"))
            {
                charactors[i].gameObject.SetActive(true);
                Debug.Log(PlayerPrefs.GetInt("playerId"));
            }
        }
    }


    void Update()
    {

    }
}
