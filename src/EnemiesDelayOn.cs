using UnityEngine;

public class EnemiesDelayOn : MonoBehaviour
{
    public GameObject nextPair;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Next wave starts once every enemy under this group is gone; nextPair must be set.
        if (gameObject.transform.childCount == 0)
        {
            nextPair.SetActive(true);
            Destroy(gameObject);
        }   
    }
}
