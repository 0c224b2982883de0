/*
 * Shows or hides every object in btns together through a static instance that other scripts can
 * reach.
 */
using UnityEngine;

public class btnOffWhileFiring : MonoBehaviour {

    public static btnOffWhileFiring instance;

    public GameObject[] btns;

    void Start()
    {
        // Stays null until Start runs; the last instance to start is the one kept.
        instance = this;
    }

    public void btnsOn()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].SetActive(true);
        }
    }

    public void btnsOff()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].SetActive(false);
        }
    }
}
