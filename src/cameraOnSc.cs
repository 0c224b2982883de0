using UnityEngine;

/// <summary>
/// Turns on the assigned camera when the scene starts.
/// </summary>
public class cameraOnSc : MonoBehaviour
{
    public GameObject camera;
    // Start is called before the first frame update
    void Start()
    {
        camera.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
