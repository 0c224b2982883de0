/*
 * Weather picker with three options, where the first grandchild of each option is its selected
 * marker; the choice is stored as Weather 0 (sunny), 1 (rain) or 2 (snow).
 */
using UnityEngine;
using UnityEngine.UI;

public class WeatherSelect : MonoBehaviour
{
    private GameObject Sunny, Rain, Snow;
    private void OnEnable()
    {
        // Markers are looked up before the saved value is applied, because each Click method uses
        // them.
        Sunny = this.transform.GetChild(0).GetChild(0).gameObject;
        Rain = this.transform.GetChild(1).GetChild(0).gameObject;
        Snow = this.transform.GetChild(2).GetChild(0).gameObject;
        // Any stored value other than 1 or 2, including a missing key, falls back to sunny and is
        // written back as 0.
        if (PlayerPrefs.GetInt("Weather") == 1)
            ClickRain();
        else if (PlayerPrefs.GetInt("Weather") == 2)
            ClickSnow();
        else
            ClickSunny();
    }
    public void ClickSunny()
    {
        PlayerPrefs.SetInt("Weather", 0);
        Sunny.SetActive(true);
        Rain.SetActive(false);
        Snow.SetActive(false);
    }
    public void ClickRain()
    {
        PlayerPrefs.SetInt("Weather", 1);
        Sunny.SetActive(false);
        Rain.SetActive(true);
        Snow.SetActive(false);
    }
    public void ClickSnow()
    {
        PlayerPrefs.SetInt("Weather", 2);
        Sunny.SetActive(false);
        Rain.SetActive(false);
        Snow.SetActive(true);
    }
}
