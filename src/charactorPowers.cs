/*
 * Runs the upgrade screen for two characters. It shows playerOne or playerTwo and loads that
 * character's saved speed, jump and fly levels, 4 by default, into its fields and sliders.
 * Upgrades of +1 sell for 100 coins each. Next and Previous swap the shown character and reload
 * the sliders. Each Increase method charges the coins, saves the new level under the key ending in
 * 1 or 2, and calls Previous or Next to refresh. The balance is read once in Start into userMoney
 * and saved after each purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class charactorPowers : MonoBehaviour
{
    public float speed;
    public float jump;
    public float fly;

    public Slider speedSl, jumpSl, flySl;
    /// <summary>
    /// Assigned in Start, so it is null until a charactorPowers has started and then points to the
    /// most recently started one.
    /// </summary>
    public static charactorPowers instance; 
    public GameObject playerOne;
    public GameObject playerTwo;
    int buyingCoinsMoney;
    int userMoney;
    public GameObject text1;
  
    void Start()
    {
        buyingCoinsMoney = 100;
       
        instance = this;
      
        userMoney = PlayerPrefs.GetInt("money");
        Debug.Log("userMoney" + PlayerPrefs.GetInt("money"));
        // Character one's stats are loaded only if playerOne is already active when Start runs.
        if (playerOne.activeInHierarchy)
        {
            Previous();
        }
        // Writes 0 only when the key is absent or already 0, so afterwards the key always exists.
        if (PlayerPrefs.GetInt("Player2", 0) == 0)
        {
            PlayerPrefs.SetInt("Player2", 0);
        }
    }

    public void speedValue(float sp)
    {
        speedSl.value = sp;
    }

    public void jumpValue(float ju)
    {
        jumpSl.value = ju;
    }

    public void flyValue(float fl)
    {
        flySl.value = fl;
    }

    /// <summary>
    /// Hides text1 once Player2 is 1, the value butBtnIds stores when it unlocks a character.
    /// </summary>
    void Update()
    {
        if (PlayerPrefs.GetInt("Player2", 0) == 1)
        {
            text1.SetActive(false);
        }
        
    }

    /// <summary>
    /// Shows character two, loading its stats into this component's fields and the sliders.
    /// </summary>
    public void Next()
    {
        playerOne.SetActive(false);
      
        speed = PlayerPrefs.GetFloat("speed2", 4);
        jump = PlayerPrefs.GetFloat("jump2", 4);
        fly = PlayerPrefs.GetFloat("fly2", 4);



        speedValue(speed);
        jumpValue(jump);
        flyValue(fly);
        playerTwo.SetActive(true);
    }



    public void Previous()
    {
        playerTwo.SetActive(false);
    
        speed = PlayerPrefs.GetFloat("speed1", 4);
        jump = PlayerPrefs.GetFloat("jump1", 4);
        fly = PlayerPrefs.GetFloat("fly1", 4);



        speedValue(speed);
        jumpValue(jump);
        flyValue(fly);
        playerOne.SetActive(true);
    }


    /// <summary>
    /// Upgrades whichever character is visible, checking playerOne first. With a balance of 250,
    /// two upgrades succeed (leaving 150, then 50) and a third does nothing, raising the level from
    /// 4 to 6.
    /// </summary>
    public void speedIncrease()
    {

        if (playerOne.activeInHierarchy)
        {
            if (userMoney >= buyingCoinsMoney)
            {
                float sp1 = PlayerPrefs.GetFloat("speed1", 4);
                sp1 = sp1 + 1;
                
                userMoney = userMoney - buyingCoinsMoney;

                PlayerPrefs.SetInt("money", userMoney);
                PlayerPrefs.SetFloat("speed1", sp1);
           
                Previous();


            }

        }
        else if (playerTwo.activeInHierarchy)
        {
            if (userMoney >= buyingCoinsMoney)
            {
                float sp2 = PlayerPrefs.GetFloat("speed2", 4);
                sp2 = sp2 + 1;
           

                userMoney = userMoney - buyingCoinsMoney;
         
                PlayerPrefs.SetInt("money", userMoney);
                PlayerPrefs.SetFloat("speed2", sp2);
          
                Next();
            }
        }
    }
    /// <summary>
    /// Charges the same 100 coins as speedIncrease; calling Previous or Next afterwards reloads the
    /// sliders from the value just saved.
    /// </summary>
    public void JumpIncrease()
    {
        if (playerOne.activeInHierarchy)
        {
            if (userMoney >= buyingCoinsMoney)
            {
                float j1 = PlayerPrefs.GetFloat("jump1", 4);
                j1 = j1 + 1;
                userMoney = userMoney - buyingCoinsMoney;
           
                PlayerPrefs.SetInt("money", userMoney);
           
                PlayerPrefs.SetFloat("jump1", j1);
                Debug.Log("userMoney" + PlayerPrefs.GetInt("money"));
                Previous();

            }
        }
        else if (playerTwo.activeInHierarchy)
        {
            if (userMoney >= buyingCoinsMoney)
            {
                float j2 = PlayerPrefs.GetFloat("jump2", 4);
                j2 = j2 + 1;
            
                userMoney = userMoney - buyingCoinsMoney;
           
                PlayerPrefs.SetInt("money", userMoney);
           
                PlayerPrefs.SetFloat("jump2", j2);
                Debug.Log("userMoney" + PlayerPrefs.GetInt("money"));
                Next();
            }
        }
    }
    /// <summary>
    /// Same flow for fly levels; once userMoney drops below 100, none of the three upgrade methods
    /// changes anything.
    /// </summary>
    public void FlyIncrease()
    {
        if (playerOne.activeInHierarchy)
        {
            if (userMoney >= buyingCoinsMoney)
            {
               
                float f1 = PlayerPrefs.GetFloat("fly1", 4);
                f1 = f1 + 1;
         
                userMoney = userMoney - buyingCoinsMoney;
               
                PlayerPrefs.SetInt("money", userMoney);
                PlayerPrefs.SetFloat("fly1", f1);
                Debug.Log("userMoney" + PlayerPrefs.GetInt("money"));
                Previous();
            }
        }
        else if (playerTwo.activeInHierarchy)
        {
            if (userMoney >= buyingCoinsMoney)
            {
                float f2 = PlayerPrefs.GetFloat("fly2", 4);
                f2 = f2 + 1;
            
                userMoney = userMoney - buyingCoinsMoney;
            
                PlayerPrefs.SetInt("money", userMoney);
                PlayerPrefs.SetFloat("fly2", f2);
                Debug.Log("userMoney" + PlayerPrefs.GetInt("money"));
                Next();
            }
        }
    }
}
