/*
 * At start, places the hero chosen by the saved "playerId" on the spawn point's position and
 * rotation.
 */
using UnityEngine;

public class CarPositionSc : MonoBehaviour
{
    public Transform levelsSpawn;
    public Transform[] hero;

    void Start()
    {
        for (int i = 0; i < hero.Length; i++)
        {
            // GetInt returns 0 when the key is unset, so hero 0 is placed then.
            if (i == PlayerPrefs.GetInt("playerId"))
            {
                hero[i].position = levelsSpawn.position;
                hero[i].rotation = levelsSpawn.rotation;
            }
        }
    }

    void Update()
    {
        
    }
}
