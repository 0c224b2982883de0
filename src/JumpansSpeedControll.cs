/*
 * Seeds the stored coin balance (100) and "countValue" (10) the first time it runs, shows the
 * balance, and exposes itself through a static instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class JumpansSpeedControll : MonoBehaviour
{

    public Image JumpImage;
    public Button jumpSliBtn;
    public static JumpansSpeedControll instance;

    int Money;
    public Text money;

    public Image purchasingImage;
    public int count;



    void Start()
    {
        if(!PlayerPrefs.HasKey("money"))
        {
            PlayerPrefs.SetInt("money", 100);

        }

        if (!PlayerPrefs.HasKey("countValue"))
        {
            PlayerPrefs.SetInt("countValue", 10);
            count = PlayerPrefs.GetInt("countValue");

        }
        money.text = "" + PlayerPrefs.GetInt("money");
        // Other scripts such as tankDeath reach Reward through this reference, so it stays null
        // until this Start has run.
        instance = this;
    }


    public void Reward(int Re)
    {
        // The stored balance is re-read on each call, so rewards add up across scenes: 100 plus a
        // reward of 30 stores and shows 130.
        Money = PlayerPrefs.GetInt("money");
        Money = Money + Re;
        PlayerPrefs.SetInt("money", Money);
        money.text = "" + Money;
    }
}
