using UnityEngine;
using UnityEngine.Experimental.AI;

public class IntialBuildingOnOff : MonoBehaviour
{
    public GameObject initialEnv;
    public GameObject origionalEnv;
    // Start is called before the first frame update
    void Start()
    {
        // Every scene load starts with the initial environment shown and the other one hidden.
        initialEnv.SetActive(true);
        origionalEnv.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        

    }
}
