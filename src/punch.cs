/*
 * Plays a punch on the active player and briefly enables that player's punch collider.
 */
using UnityEngine;
using ControlFreak2;
public class punch : MonoBehaviour
{

    public Animator playerPunch;
    public GameObject[] player;
    public BoxCollider[] cubes;
    public BoxCollider punchCube;
    // Start is called before the first frame update
    void Start()
    {
        // cubes must line up by index with player; the last active player sets both the Animator
        // and the collider.
        for (int i = 0; i < player.Length; i++)
        {
            if (player[i].activeInHierarchy)
            {
                playerPunch = player[i].GetComponent<Animator>();
                punchCube = cubes[i];
            }
        }
    }
    public void punchFun()
    {
        playerPunch.SetTrigger("punch");
        // The collider turns on 1 s after the animation starts and off 1 s later, so the hit
        // window is 1 to 2 s after punchFun.
        Invoke("cubeOn",1);
    }
    public void cubeOn()
    {
        punchCube.enabled = true;
        Invoke("off", 1);
    }
    void off()
    {
        punchCube.enabled = false;
    }
}
