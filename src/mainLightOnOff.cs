using UnityEngine;

public class mainLightOnOff : MonoBehaviour
{
    public GameObject light;
    public GameObject backCircle;
    public GameObject secondCircle;
    // Start is called before the first frame update
    void Start()
    {
        // Off runs every 2 s, starting at 1 s, and On follows 1 s later, so the light is off for 1
        // s and on for 1 s.
        InvokeRepeating("Off", 1, 2);
    }
    
    void On()
    {
        light.SetActive(true);
    }
    void Off()
    {
        light.SetActive(false);
        Invoke("On", 1);
    }

    // Update is called once per frame
    void Update()
    {
        // Both circles turn at 100 degrees per second.
        backCircle.transform.Rotate(Vector3.forward * 100 * Time.deltaTime);
        secondCircle.transform.Rotate(Vector3.forward * 100 * Time.deltaTime);
    }
}
