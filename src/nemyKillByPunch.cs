/*
 * Fires a bullet at anything tagged "HitBox" that enters this trigger, and keeps punchcube
 * following punchPosition.
 */
using UnityEngine;

public class nemyKillByPunch : MonoBehaviour
{
    public GameObject bullet;
    public Transform bulletSpawn;
    public Transform punchPosition;
    public GameObject punchcube;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "HitBox")
        {
            // Turning the spawn point toward the target first makes the bullet spawn already
            // facing it.
            bulletSpawn.LookAt(other.gameObject.transform);
            Instantiate(bullet, bulletSpawn.position, bulletSpawn.rotation);
        }
    }
    private void Update()
    {
        // The check stops Update from moving punchcube once it has been destroyed or left
        // unassigned.
        if (punchcube)
        {
            punchcube.transform.position = punchPosition.position;
        }
    }
}
