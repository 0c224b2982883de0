/*
 * Handles player weapon fire. bulletFireOnDown plays the shot sound and spawns both bullet and
 * BulletForTank at spawnPoint, plus a short-lived muzzle flash chosen by whether the gun was
 * active at Start. Each frame, Rotating turns this object to the yaw from the BasicBehaviour
 * camera script and passes it the flattened camera forward.
 */
using UnityEngine;

public class bulletSpawn : MonoBehaviour
{
    public GameObject bullet;
    public GameObject BulletForTank;
    public Transform spawnPoint;
    public AudioSource firesound;
    /// <summary>
    /// Static, so it is shared by all instances; fireBtnActiveOnUp clears it.
    /// </summary>
    public static bool fireChk;
    public GameObject muzzleFlash;
    public GameObject gunMuzzleFlash;
    public Transform muzzleFlashSpawn;
    public Transform gunMuzzleSpawn;
    public float flashDestroyTime;
    public float gunFlaDes;
    public GameObject gun;
    bool gunChk;
    public GameObject civilianLifeBeam;
	// Use this for initialization
	void Start () {
        if(gun.activeInHierarchy == true)
        {
            // Cached once, so switching the gun on or off later does not change which flash is
            // used.
            gunChk = true;
        }
        else
        {
            gunChk = false;
        }
        // Overrides any Inspector value for the standard flash lifetime; gunFlaDes keeps its
        // Inspector value.
        flashDestroyTime = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
        if (fireChk == true)
        {
        }
        Rotating();
		
	}
    public void bulletFireOnDown()
    {
        // A disabled AudioSource is re-enabled first so that Play can sound.
        if (firesound.GetComponent<AudioSource>().enabled == false)
            firesound.GetComponent<AudioSource>().enabled = true;
        firesound.Play();
        Instantiate(bullet, spawnPoint.position, spawnPoint.rotation);
        Instantiate(BulletForTank, spawnPoint.position, spawnPoint.rotation);
        // With gunChk true only the gun flash spawns; with it false the standard flash appears
        // only if muzzleFlash is assigned.
        if (muzzleFlash && gunChk == false)
        {
            GameObject muzzleClone;
            muzzleClone = Instantiate(muzzleFlash, muzzleFlashSpawn.position, muzzleFlashSpawn.rotation);
            Destroy(muzzleClone, flashDestroyTime);
        }
        if(gunChk == true)
        {
            GameObject gunMuzzlrClone;
            gunMuzzlrClone = Instantiate(gunMuzzleFlash, gunMuzzleSpawn.position, gunMuzzleSpawn.rotation);
            Destroy(gunMuzzlrClone, gunFlaDes);
        }
    }
    void Rotating()
    {
        Vector3 targetDir = GetComponent<BasicBehaviour>().playerCamera.TransformDirection(Vector3.forward);
        targetDir.y = 0;// 방향 y 값을 0으로 만든다
        // With y zeroed and the vector renormalized, the direction lies flat, e.g. (0, 0.6, 0.8)
        // becomes (0, 0, 1).
        targetDir = targetDir.normalized;
        Quaternion targetRot = Quaternion.Euler(0, GetComponent<BasicBehaviour>().GetCamScript.GetH, 0);
        GetComponent<BasicBehaviour>().SetLastDirection(targetDir);
        transform.rotation = targetRot;// 카메라 방향으로 캐릭터 정면을 맞추기
    }
    public void fireBtnActiveOnUp()
    {
        fireChk = false;
    }
}
