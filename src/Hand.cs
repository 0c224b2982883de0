/*
 * Hides a hint (child 1) once HideHand is called and keeps it hidden in later sessions through the
 * HandisHide pref.
 */
using UnityEngine;

public class Hand : MonoBehaviour
{
    void Start()
    {
        if (PlayerPrefs.GetInt("HandisHide") == 1)
        {
            this.transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    public void HideHand()
    {
        PlayerPrefs.SetInt("HandisHide", 1);
        this.transform.GetChild(1).gameObject.SetActive(false);
    }
}
