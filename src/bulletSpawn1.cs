/*
 * Controls an enemy tank that targets the player model matching playerId. While a Player-tagged
 * collider is inside its trigger, it aims tankBarrel at the target and drives its NavMeshAgent
 * toward it. It also calls fireOn repeatedly, first one second after entry and then every
 * fireDelay seconds. Leaving the trigger, or the static tankDeathChk flag, cancels the firing.
 */
using UnityEngine;

public class bulletSpawn1 : MonoBehaviour {
    public GameObject bullet;
    public Transform spawnPoint;
    public Transform spawnPoint1;
    public AudioSource firesound;
    public GameObject muzzleFlash;
    public Transform muzzleFlashSpawn;
    public Transform muzzleFlashSpawn1;
    public float flashDestroyTime;
    public float animtime;
    public bool fireOnChk;
    public GameObject[] player;
    public GameObject tankBarrel;
    public GameObject target;
    Vector3 positionTarget;
    public float fireDelay;
    UnityEngine.AI.NavMeshAgent nav;
    public static bool tankDeathChk;
    void Start () {
        nav = GetComponent<UnityEngine.AI.NavMeshAgent>();
        for(int i = 0; i<player.Length; i++)
        {
            // Keeps the entry whose index equals playerId; if none matches, target keeps its
            // Inspector value.
            if(i == PlayerPrefs.GetInt("playerId"))
            {
                target = player[i];
                positionTarget = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z);
            }
        }
        flashDestroyTime = 0.5f;
    }
	
	void Update () {
		// The destination is refreshed every frame so the tank follows a moving target.
		if(fireOnChk == true)
        {
            tankBarrel.transform.LookAt(target.transform);
            positionTarget = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z);
            nav.SetDestination(positionTarget);
        }
        // tankDeathChk is static and shared by every tank. fireOffFun stops the repeats and clears
        // it, while fireOnChk stays true, so the tank keeps chasing.
        if(tankDeathChk == true)
        {
            fireOffFun();
        }
	}
    private void LateUpdate()
    {
    }
    public void bulletFireOnDown()
    {

    }
    public void fireOn ()
    {
        if (firesound.GetComponent<AudioSource>().enabled == false)
            firesound.GetComponent<AudioSource>().enabled = true;
        firesound.Play();
        // Two barrels: one bullet and one flash per spawn point, with the flashes removed after
        // flashDestroyTime (0.5 s, set in Start).
        Instantiate(bullet, spawnPoint.position, spawnPoint.rotation);
        Instantiate(bullet, spawnPoint1.position, spawnPoint1.rotation);
        if (muzzleFlash)
        {
            GameObject muzzleClone;
            GameObject muzzleClone1;
            muzzleClone = Instantiate(muzzleFlash, muzzleFlashSpawn.position, muzzleFlashSpawn.rotation);
            muzzleClone1 = Instantiate(muzzleFlash, muzzleFlashSpawn1.position, muzzleFlashSpawn1.rotation);
            Destroy(muzzleClone, flashDestroyTime);
            Destroy(muzzleClone1, flashDestroyTime);
        }
    }
    public void fireBtnActiveOnUp()
    {
        CancelInvoke("fireOn");
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            fireOnChk = true;
            // Each Player entry schedules another repeating call, and CancelInvoke by name stops
            // all of them at once.
            InvokeRepeating("fireOn", 1.0f, fireDelay);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            CancelInvoke("fireOn");
            fireOnChk = false;
            tankDeathChk = false;
        }
    }
    public void fireOffFun()
    {
        CancelInvoke("fireOn");
        tankDeathChk = false;
    }
}
