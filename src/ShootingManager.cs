/*
 * Shows only the level whose index matches the saved "ShotLev" preference and hides every other
 * entry in Levels.
 */
using UnityEngine;

public class ShootingManager : MonoBehaviour
{
    public GameObject[] Levels;
    public static int LevId;
    // Start is called before the first frame update
    void Start()
    {
      
            for (int i = 0; i < Levels.Length; i++)
            {

            // With no saved preference the read returns 0, so the first entry is shown.
            if (i == PlayerPrefs.GetInt("ShotLev"))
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
