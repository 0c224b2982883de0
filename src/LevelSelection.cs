/*
 * Drives the level-select menu. On a fresh install it seeds the keys Level1 to Level39 so only
 * level 1 is open. It then marks each button's lock icon from its LevelN key, or clears every lock
 * when _UnlockLevels is 1. Panels of buttons page with wrap-around. Pressing a locked level calls
 * the interstitial ad method, sets its key to 1, and re-enters OnClick, which now finds the level
 * open and switches to character selection. Preferences.Level carries the chosen number to later
 * scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
     

    public GameObject dailLevelSelection;


    // Loack Levels

    public Button[] Levels;

    public GameObject selectBtn;


    public GameObject CaharactorSel;
    public GameObject[] levelsPanels;
    public int panelNo;

    public GameObject vdSpr;

    public GameObject lockAllBtn;

    public static LevelSelection instance;


    void Awake()
    {

        instance = this;
    }

    void Start()
    {

        // A missing Level1 key reads as 0, which marks a first launch; the loop writes Level2
        // through Level39.
        if (PlayerPrefs.GetInt("Level1", 0) == 0)
        {
            PlayerPrefs.SetInt("Level1", 1);

            for (int i = 2; i < 40; i++)
            {
                PlayerPrefs.SetInt("Level" + i, 0);
            }
        }


        if (Debug.isDebugBuild)
        {

        }




        if (PlayerPrefs.GetInt("_UnlockLevels") == 1)
        {
            for (int i = 0; i < Levels.Length; i++)
            {
                if (i <= Preferences.Instance.UnlockLevel)
                {
                    Levels[i].transform.Find("_lock").gameObject.SetActive(false);
                    Levels[i].interactable = true;

                }
                else
                {
                    Levels[i].transform.Find("_lock").gameObject.SetActive(false);
                    Levels[i].interactable = true;
                }
            }
        }
        else
        {
            for (int i = 0; i < Levels.Length; i++)
            {
                // Buttons are 0-based and keys 1-based, so Levels[0] reads Level1. Either way the
                // button stays interactable, so a locked level can still be pressed and reach
                // PressLevel's unlock path.
                if (PlayerPrefs.GetInt("Level" + (i + 1).ToString(), 0) == 1)
                {
                    print("UnLocked LEvels : " + Preferences.Instance.UnlockLevel);
                    print("UnLocked LEvels : " + Levels[i]);
                    Levels[i].transform.Find("_lock").gameObject.SetActive(false);
                    Levels[i].interactable = true;
                }
                else
                {
                    Levels[i].transform.Find("_lock").gameObject.SetActive(true);
                    Levels[i].interactable = true;


                }
            }
        }

        if (PlayerPrefs.GetInt("Level29", 0) == 1)
        {
            lockAllBtn.SetActive(false);
        }
        panelNo = 0;
        ChangeLevelPanels();
    }


    public void ButtonsChangeLevels(string btn)
    {

        if (btn == "next")
        {
            panelNo++;
            // Paging wraps both ways: with 3 panels, next from 2 gives 0, and back from 0 gives 2.
            if (panelNo >= levelsPanels.Length)
                panelNo = 0;
        }
        else
        {
            panelNo--;
            if (panelNo < 0)
                panelNo = levelsPanels.Length - 1;
        }
        ChangeLevelPanels();
    }


    public void ChangeLevelPanels()
    {
        foreach (GameObject panel in levelsPanels)
        {


            panel.SetActive(false);

        }
        // levelsPanels needs at least one entry, since panelNo starts at 0.
        levelsPanels[panelNo].SetActive(true);
    }



    public void PressLevel(int levelNo)
    {
        Preferences.Instance.Level = levelNo;

        CanvasMenu.instance.BtnSound();

        if (PlayerPrefs.GetInt("Level" + Preferences.Instance.Level, 0) == 0)
        {
            AndroidTool.single.ShowInterstitialAd();
            UnlockLevelCallBack();
        }
        else
        {
            CaharactorSel.SetActive(true);
            dailLevelSelection.SetActive(false);
        }

    }

    public void lockAllLevel()
    {
        AndroidTool.single.CallAdEvent(AndroidToolEnum.LockAll, LockAllSc);

    } 
    public void LockAllSc() 
    {

        Debug.Log("解锁全部完成");
        // Opens Level1 through Level30 and hides their lock icons, so Levels must hold at least 30
        // buttons.
        for (int i = 0; i < 30; i++)
        {


            PlayerPrefs.SetInt("Level" + (i + 1), 1);
            Levels[i].transform.Find("_lock").gameObject.SetActive(false);
        }
    }

    public void OnClick()
    {

        if (PlayerPrefs.GetInt("Level" + Preferences.Instance.Level, 0) == 0)
        {
            AndroidTool.single.ShowInterstitialAd();
            UnlockLevelCallBack();
        }
        else
        {

            CaharactorSel.SetActive(true);
            dailLevelSelection.SetActive(false);
        }

    }


    public void UnlockLevelCallBack()
    {
        Debug.Log("解锁完成");
        PlayerPrefs.SetInt("Level" + Preferences.Instance.Level, 1);

        // The key is now 1, so OnClick takes its else branch and the recursion ends after one
        // call.
        OnClick();

    }

    public void UnlockLevels()
    {
        SceneManager.LoadScene("SplashScene");
    }
    public void AndroidPay()
    {
        Debug.Log("AndroidPay");
    }
}
