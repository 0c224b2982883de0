/*
 * Runs the character selection screen. Children 2, 3 and 4 of this transform are the three
 * character models, and CurrentCharacter (0 to 2) picks the one shown. The Lock overlay follows
 * the saved UnlockCharacter flag for that index, and the chosen index is saved as playerId before
 * the Loading scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharacterButton : MonoBehaviour
{
    private int CurrentCharacter;
	private int ClickTime;
    public GameObject Lock;
    public void ClickNext()
    {
        if (CurrentCharacter != 2)
        {
            this.transform.GetChild(CurrentCharacter + 2).gameObject.SetActive(false);
            this.transform.GetChild(CurrentCharacter + 3).gameObject.SetActive(true);
			CurrentCharacter++;
			// A missing key reads as 0, so a character counts as locked until its flag is set to
			// 1.
			if(PlayerPrefs.GetInt("UnlockCharacter" + CurrentCharacter) == 1)
			{
				Lock.SetActive(false);
			}
			else
			{
				Lock.SetActive(true);
			}
            ClickTime++;
            // ClickTime reaches 1 on every step and resets at once, so each step shows an
            // interstitial ad.
            if (ClickTime == 1)
            {
                ClickTime = 0;
                AndroidTool.single.ShowInterstitialAd();
            }
        }
    }
    public void ClickPre()
    {
        if (CurrentCharacter != 0)
        {
            this.transform.GetChild(CurrentCharacter + 2).gameObject.SetActive(false);
            this.transform.GetChild(CurrentCharacter + 1).gameObject.SetActive(true);
			CurrentCharacter--;
			if(PlayerPrefs.GetInt("UnlockCharacter" + CurrentCharacter) == 1)
			{
				Lock.SetActive(false);
			}
			else
			{
				Lock.SetActive(true);
			}
			ClickTime++;
            if (ClickTime == 1)
            {
                ClickTime = 0;
                AndroidTool.single.ShowInterstitialAd();
            }
        }
    }
    public void ClickSelect()
    {
        PlayerPrefs.SetInt("playerId", CurrentCharacter);
        SceneManager.LoadScene("Loading");
    }
}
