/*
 * Damages any "tank"-tagged object this body collides with through its tankDeath component.
 */
using UnityEngine;

public class tankDamage : MonoBehaviour
{
   
    
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "tank")
        {
            Debug.Log("bullet");
            // The tank object needs a tankDeath component for this call to succeed.
            other.gameObject.GetComponent<tankDeath>().DamageTank();
        }
    }
}
