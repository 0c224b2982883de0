using UnityEngine;

public class playerDamage : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            // Each entry by a Player collider costs one health point out of 10.
            col.gameObject.GetComponent<playerHealth>().DamagePlayer(1);
        }
    }
}
