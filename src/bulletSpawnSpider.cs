/*
 * Fires for the spider: plays the shot sound, re-enabling a disabled AudioSource first, and spawns
 * both bullet and BulletForTank at spawnPoint, with no muzzle flash.
 */
using UnityEngine;

public class bulletSpawnSpider : MonoBehaviour {
    public GameObject bullet;
    public GameObject BulletForTank;
    public Transform spawnPoint;
    public AudioSource firesound;
    /// <summary>
    /// Static and shared by all instances; here only fireBtnActiveOnUp writes it.
    /// </summary>
    public static bool fireChk;
    public float flashDestroyTime;
	// Use this for initialization
	void Start () {
        flashDestroyTime = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
        if (fireChk == true)
        {
        }
    }
    public void bulletFireOnDown()
    {
        if (firesound.GetComponent<AudioSource>().enabled == false)
            firesound.GetComponent<AudioSource>().enabled = true;
        firesound.Play();
        Instantiate(bullet, spawnPoint.position, spawnPoint.rotation);
        Instantiate(BulletForTank, spawnPoint.position, spawnPoint.rotation);
    }
    public void fireBtnActiveOnUp()
    {
        fireChk = false;
    }
}
