/*
 * Waits one second of scaled time after Start, then loads the MainMenu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {
    void Start()
    {
        StartCoroutine(LateLoad());
    }

    IEnumerator LateLoad()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("MainMenu");

    }

}
