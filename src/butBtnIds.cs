/*
 * Drives one character button. onClick saves its id as playerId and shows the select button.
 * SelectFun branches on this object's name and loads the Loading scene for Player0 or for an
 * unlocked Player1 or Player2. A locked one shows an interstitial ad and is unlocked at once by
 * setting both the key named after the object and Player2 to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class butBtnIds : MonoBehaviour
{
    public int id;
    public GameObject SelectBtn;
    public GameObject CharactorSelection;
    public GameObject LevelSelection;
    public GameObject lockChara;
    void Start()
    {
        // UnlockPlayerCallBack sets Player2 for either character, so after any unlock each button
        // hides its lock the next time its Start runs.
        if (PlayerPrefs.GetInt("Player2", 0) == 1)
        {
            lockChara.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void onClick()
    {
        PlayerPrefs.SetInt("playerId", id);
        SelectBtn.SetActive(true);
    }
    public void SelectFun()
    {

        Debug.Log(gameObject.name);
        if (gameObject.name == "Player0")
        {
            SceneManager.LoadScene("Loading");
        }
        else if (gameObject.name == "Player1")
        {
            if (PlayerPrefs.GetInt("Player1", 0) == 1)
            {
                SceneManager.LoadScene("Loading");
            }
            else
            {
                AndroidTool.single.ShowInterstitialAd();
                // Unlock is applied right after the ad call returns, not on an ad-finished
                // callback; it sets this button's own key and "Player2".
                UnlockPlayerCallBack();
            }
        }
        else if (gameObject.name == "Player2")
        {
            if (PlayerPrefs.GetInt("Player2", 0) == 1)
            {
                SceneManager.LoadScene("Loading");
            }
            else
            {
                AndroidTool.single.ShowInterstitialAd();
                UnlockPlayerCallBack();
            }
        }
    }

    public void UnlockPlayerCallBack()
    {
        Debug.Log("解锁人物完成");
        PlayerPrefs.SetInt("Player2", 1);
        PlayerPrefs.SetInt(gameObject.name, 1);
        lockChara.SetActive(false);
    }
    public void BackBtn()
    {
        CharactorSelection.SetActive(false);
        LevelSelection.SetActive(true);
    }
}
