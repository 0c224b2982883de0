/*
 * Clears every PlayerPrefs key on start, so unlocks, playerId, weather and the hand hint all read
 * back as 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Init : MonoBehaviour
{
    void Start()
    {
        PlayerPrefs.DeleteAll();
    }
}
