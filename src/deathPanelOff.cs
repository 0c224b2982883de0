/*
 * Hides this panel 3 seconds after it becomes active. Update runs only while the object is active
 * and queues a new Invoke of off each frame; the earliest one deactivates the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class deathPanelOff : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {
        if(this.gameObject.activeInHierarchy == true)
        {
            Invoke("off", 3f);
        }
    }
    public void off()
    {
        this.gameObject.SetActive(false);
    }
 
}
