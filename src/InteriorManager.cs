/*
 * At scene start, shows only the Levels entry whose index equals the saved "IntLev" preference and
 * hides every other entry.
 */
using UnityEngine;

public class InteriorManager : MonoBehaviour
{
    public GameObject[] Levels;
    public static int LevId;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < Levels.Length; i++)
        {

            // If the saved index is outside the array, every level ends up hidden.
            if (i == PlayerPrefs.GetInt("IntLev"))
            {
                Levels[i].SetActive(true);
            }
            else
            {
                Levels[i].SetActive(false);
            }
        }

    }


}
