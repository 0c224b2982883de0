/*
 * At scene start, activates only the Levels entry at the index saved under "MilLev" and
 * deactivates the rest.
 */
using UnityEngine;

public class MilitaryMisManager : MonoBehaviour
{

    public GameObject[] Levels;
    public static int LevId;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < Levels.Length; i++)
        {

            // The preference is read on each pass; with no saved value it reads 0, so the first
            // level shows.
            if (i == PlayerPrefs.GetInt("MilLev"))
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
