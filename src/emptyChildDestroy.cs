using UnityEngine;

public class emptyChildDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Removes the holder once all its children are gone; checked every frame.
        if(gameObject.transform.childCount == 0)
        {
            Destroy(gameObject);
        }
    }
}
