using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no state or behaviour; it only exists as a component.
/// </summary>
public class charactorInfoSc : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
