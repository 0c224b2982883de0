using UnityEngine;

public class ImageOnOff : MonoBehaviour
{

    /// <summary>
    /// Static so rayCastRope can read it; it is cleared there when a double-tap ray hits.
    /// </summary>
    public static bool RayChk;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
     
    }
    public void ImgeOn ()
    {
        RayChk = true;
    }
}
