using UnityEngine;

/// <summary>
/// The main menu's canvas; plays the button click through its AudioSource.
/// </summary>
public class CanvasMenu : MonoBehaviour
{
    public static CanvasMenu instance;
    public AudioClip btnSound;

    void Awake()
    {
        instance = this;
    }

    public void BtnSound()
    {
        GetComponent<AudioSource>().PlayOneShot(btnSound);
    }
}
