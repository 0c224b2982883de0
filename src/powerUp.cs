/*
 * Restores up to power health to the player who touches it, then hides itself and removes its mini
 * map marker.
 */
using UnityEngine;

public class powerUp : MonoBehaviour
{
    public float power = 40;
   
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag =="Player")
        {
            Destroy(gameObject.GetComponent<MapMarker>());
            gameObject.SetActive(false);
            other.gameObject.GetComponent<playerHealth>().PowerUp(power);
        }
    }
}
