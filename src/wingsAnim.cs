using UnityEngine;

public class wingsAnim : MonoBehaviour
{
    public GameObject wing;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
     // Follows AimBehaviourBasic.fireChk every frame and calls SetActive only when the state
     // differs.
     if(AimBehaviourBasic.fireChk&& !wing.activeInHierarchy)
        {
            wing.SetActive(true);
        }
     else if(!AimBehaviourBasic.fireChk && wing.activeInHierarchy)
        {
            wing.SetActive(false);
        }
    }
}
