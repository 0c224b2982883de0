/*
 * Ends the game when the player enters this water trigger.
 */
using UnityEngine;

public class waterGameover : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            GameManager.instance.GameOver();
        }
    }
}
