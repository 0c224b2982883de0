/*
 * Runs a timed tutorial of hint panels, chained by Invoke calls that start from Aim. The first
 * time the scene runs it starts by itself; the Help button can replay it. Each step hides the
 * previous hint, shows the next and schedules the step after it, so the order is fixed by these
 * calls: from Aim the steps fire at 3, 6, 9, 12, 16, 19, 22, 25, 28 and 31 seconds, and flyOff
 * closes the panel at 31 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialSc : MonoBehaviour
{
    public GameObject aim;
    public GameObject fire;
    public GameObject jump;
    public GameObject sprint;
    public GameObject punch;
    public GameObject fly;
    public GameObject cameraRotate;
    public GameObject doorBean;
    public GameObject zoomInOut;
    public GameObject joyStick;
    public GameObject tutorialPanel;
    public Button HelpBtn;

    // Start is called before the first frame update
    void Start()
    {
        if( PlayerPrefs.GetInt("tutorial") == 0)
        {
            Aim();
        }
    }
    public void Aim()
    {
        tutorialPanel.SetActive(true);
        // Setting the flag here stops Start from auto-running the tutorial on later loads.
        PlayerPrefs.SetInt("tutorial", 1);
        aim.SetActive(true);
        // Invoke looks methods up by name string, so renaming any step silently breaks the chain.
        Invoke("Camera", 3);
    }
    void Camera()
    {
        aim.SetActive(false);
        fire.SetActive(true);
        Invoke("AimOff", 3);
    }
    void AimOff()
    {
        aim.SetActive(true);
        fire.SetActive(false);
        Invoke("Zoom", 3);

    }
    void Zoom()
    {
        aim.SetActive(false);
        doorBean.SetActive(true);
      
        Invoke("ZoomInOut", 3);
    }
    void ZoomInOut()
    {
        doorBean.SetActive(false);
        zoomInOut.SetActive(true);
        cameraRotate.SetActive(true);
        Invoke("ZoomOut", 4);
    }
    /// <summary>
    /// ZoomOut shows the doorBean hint again after ZoomInOut hid it.
    /// </summary>
    void ZoomOut()
    {
        doorBean.SetActive(true);
        zoomInOut.SetActive(false);
        cameraRotate.SetActive(false);
        Invoke("Punch", 3);
    }
    void Punch()
    {
        doorBean.SetActive(false);
        punch.SetActive(true);
        Invoke("JoySprint", 3);
    }
    void JoySprint()
    {
        punch.SetActive(false);
        joyStick.SetActive(true);
        sprint.SetActive(true);
        Invoke("Jump", 3);
    }
    void Jump()
    {
        jump.SetActive(true);
        Invoke("Fly", 3);
    }
    void Fly()
    {
        joyStick.SetActive(false);
        sprint.SetActive(false);
        jump.SetActive(false);
        fly.SetActive(true);
        Invoke("flyOff", 3);
    }
    void flyOff()
    {
        fly.SetActive(false);
        tutorialPanel.SetActive(false);
    }

    public void Help()
    {
      HelpBtn.interactable = false;
        // The 35 second lockout is longer than the 31 second sequence, so Help cannot restart a
        // run already in progress.
        Invoke("OnInte", 35f);
      Aim();
    }

    void OnInte()
    {
        HelpBtn.interactable = true;
    }
}
