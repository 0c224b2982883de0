/*
 * fire plays the shot sound, enabling the AudioSource first if it is disabled. It then spawns a
 * bullet at spawnPoint and a muzzle flash at muzzleFlashSpawn. The flash is destroyed after
 * flashDestroyTime seconds, and no reference to the bullet is kept.
 */
using UnityEngine;

public class civilianLifeBack : MonoBehaviour
{
    public GameObject bullet;
    public Transform spawnPoint;
    public AudioSource firesound;
    public GameObject muzzleFlash;
    public Transform muzzleFlashSpawn;
    public float flashDestroyTime;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    
   public void fire()
    {
		if (!firesound.GetComponent<AudioSource> ().enabled)
		{
			firesound.GetComponent<AudioSource>().enabled = true;
        }
		firesound.Play ();
		Instantiate(bullet, spawnPoint.position, spawnPoint.rotation);
		GameObject flash = Instantiate(muzzleFlash, muzzleFlashSpawn.position, muzzleFlashSpawn.rotation);
		Destroy (flash, flashDestroyTime);
	}
}
