/*
 * Activates the character chosen by the saved playerId and applies its saved upgrade levels to
 * that character's movement components. Start seeds any missing speed, fly and jump key with 4,
 * then calls each upgrade method with 0, which only reapplies the stored value. Each method adds
 * its argument to the stored value, saves the total and writes a scaled value to the active
 * character. players[0] uses the keys ending in 1, and any other active character uses the keys
 * ending in 2.
 */
using UnityEngine;

public class CahractorOnInGP : GenericBehaviour

{
    /// <summary>
    /// Indexed by the saved playerId. Awake turns on only the matching entry and leaves the others
    /// as they are, so a playerId outside the array activates none.
    /// </summary>
    public GameObject[] players;
    private float speed;
    private float jump;
    private float fly;
    void Awake()
    {
        for (int i = 0; i < players.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("playerId"))
            {
                players[i].SetActive(true);
            }
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        // A key gets 4 only when it is absent, so upgrades bought earlier survive a restart.
        if (!PlayerPrefs.HasKey("speed1"))
        {
            PlayerPrefs.SetFloat("speed1", 4);
        }
        if (!PlayerPrefs.HasKey("speed2"))
        {
            PlayerPrefs.SetFloat("speed2", 4);
        }
        if (!PlayerPrefs.HasKey("fly1"))
        {
            PlayerPrefs.SetFloat("fly1", 4);
        }
        if (!PlayerPrefs.HasKey("fly2"))
        {
            PlayerPrefs.SetFloat("fly2", 4);
        }
        if (!PlayerPrefs.HasKey("jump1"))
        {
            PlayerPrefs.SetFloat("jump1", 4);
        }
        if (!PlayerPrefs.HasKey("jump2"))
        {
            PlayerPrefs.SetFloat("jump2", 4);
        }
        // These calls must come after the defaults: an absent key reads as 0, which would give a
        // sprint speed, jump height and fly angle of 0.
        SpeedUp(0);
        JumpHigh(0);
        FlyHigh(0);
    }


    /// <summary>
    /// Sets sprintSpeed to 0.3 times the new total. With the default 4 and sp = 1, 5 is saved and
    /// sprintSpeed becomes 1.5.
    /// </summary>
    public void SpeedUp(float sp)
    {
        // Any character other than players[0] uses the second set of keys.
        if (players[0].activeInHierarchy)
        {
            speed = PlayerPrefs.GetFloat("speed1");
            speed = speed + sp;
            PlayerPrefs.SetFloat("speed1", speed);

            players[0].GetComponent<MoveBehaviour>().sprintSpeed = speed * 0.3f;
        }
        else
        {
            speed = PlayerPrefs.GetFloat("speed2");
            speed = speed + sp;
            PlayerPrefs.SetFloat("speed2", speed);
            // Writes to players[playerId], so that index has to be the active character for the
            // value to land on it.
            players[PlayerPrefs.GetInt("playerId")].GetComponent<MoveBehaviour>().sprintSpeed = speed * 0.3f;
        }





    }
    /// <summary>
    /// The fly level times 6 becomes flyMaxVerticalAngle: the default 4 gives 24, one upgrade to 5
    /// gives 30.
    /// </summary>
    public void FlyHigh(float fl)
    {
        if (players[0].activeInHierarchy)
        {
            fly = PlayerPrefs.GetFloat("fly1");
            fly = fly + fl;
            PlayerPrefs.SetFloat("fly1", fly);
            players[0].GetComponent<FlyBehaviour>().flyMaxVerticalAngle = fly * 6;
        }
        else
        {
            fly = PlayerPrefs.GetFloat("fly2");
            fly = fly + fl;
            PlayerPrefs.SetFloat("fly2", fly);
            players[PlayerPrefs.GetInt("playerId")].GetComponent<FlyBehaviour>().flyMaxVerticalAngle = fly * 6;
        }





    }
    /// <summary>
    /// The jump level times 3 becomes jumpHeight: the default 4 gives 12, one upgrade to 5 gives
    /// 15.
    /// </summary>
    public void JumpHigh(float ju)
    {
        if (players[0].activeInHierarchy)
        {
            jump = PlayerPrefs.GetFloat("jump1");
            jump = jump + ju;
            PlayerPrefs.SetFloat("jump1", jump);
            players[0].GetComponent<MoveBehaviour>().jumpHeight = jump * 3;
        }
        else
        {
            jump = PlayerPrefs.GetFloat("jump2");
            jump = jump + ju;
            PlayerPrefs.SetFloat("jump2", jump);
            players[PlayerPrefs.GetInt("playerId")].GetComponent<MoveBehaviour>().jumpHeight = jump * 3;
        }





    }
    
}
