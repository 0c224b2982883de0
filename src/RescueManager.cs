/*
 * At scene start, enables only the Levels entry at the index saved under "ResLev" and disables the
 * others.
 */
using UnityEngine;

public class RescueManager : MonoBehaviour
{
    public GameObject[] Levels;
    public static int LevId;
    void Start()
    {
        for (int i = 0; i < Levels.Length; i++)
        {

            if (i == PlayerPrefs.GetInt("ResLev"))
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
