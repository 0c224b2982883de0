/*
 * Plays a timed camera sequence: cam1 shows for 8 seconds, then cam2 for 5 more. The player camera
 * then takes over, RealBuildings replace InititaBuildings and Msg appears. Invoke calls each step
 * by name, and each step schedules the next.
 */
using UnityEngine;

public class cutSceneWork : MonoBehaviour
{
    public GameObject cam1;
    public GameObject cam2,PlayerCam;
    public GameObject RealBuildings, InititaBuildings;
    public GameObject Msg;
    void Start()
    {
        Invoke("camOneOff", 8);
    }
    void camOneOff()
    {
        cam1.SetActive(false);
        cam2.SetActive(true);
        Invoke("camTwoOff", 5);
    }
    void camTwoOff()
    {
        cam2.SetActive(false);
        PlayerCam.SetActive(true);
        RealBuildings.SetActive(true);
        InititaBuildings.SetActive(false);
        Msg.SetActive(true);
    }
}
