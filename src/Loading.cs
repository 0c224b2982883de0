/*
 * Loads sceneToLoad in the background with activation held back, and animates fillImag toward the
 * load progress in one-second DOTween fills, checking again half a second after each fill. Once
 * progress reaches 0.9, where Unity holds a load with activation disabled, it fills to 1 and then
 * allows the scene to activate. Update shows the fill as a percentage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;


public class Loading : MonoBehaviour
{
    public Image fillImag;
    public float amount;
    public Text testText;
    public string sceneToLoad = "GamePlay";
    AsyncOperation async;

    void Start()
    {
        Time.timeScale = 1;
        async = SceneManager.LoadSceneAsync(sceneToLoad);

        async.allowSceneActivation = false;
        _Loading();
    }

    void Update()
    {
        amount = fillImag.fillAmount * 100;
        testText.text = string.Empty + (int)amount + "%";
        if (amount >= 99)
        {
            testText.text = "100%";
        }
    }

    /// <summary>
    /// 读取游戏画面
    /// </summary>
    public void _Loading()
    {
        if (async.progress >= 0.9f)
        {
            fillImag.DOFillAmount(1, 1).OnComplete(
            delegate ()
            {
                async.allowSceneActivation = true;
            }).WaitForCompletion();
        }
        else
        {
            fillImag.DOFillAmount(async.progress, 1).OnComplete(
            delegate ()
            {
                Invoke("_Loading", 0.5f);
            }).WaitForCompletion();
        }
    }
}
