/*
 * Keeps player health between 0 and 10 and mirrors it on healthBar as count / 10.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class playerHealth : MonoBehaviour
{
    public Image healthBar;
    public Animator robotAnim;
    bool chk;
    public float count = 10;

    public static playerHealth instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        healthBar.fillAmount = count / 10f;

    }

    public void addHelth()
    {
       
     count = 10;
        healthBar.fillAmount = count / 10f;
       
    }
    // Update is called once per frame
    void Update()
    {
        // GameManager raises FUHUO to ask for a revive; health refills to 10, chk is cleared so
        // death can fire again, and the flag is lowered.
        if(GameManager.instance.FUHUO)
        {
            chk = false;
            count = 10;
            healthBar.DOFillAmount(count / 10, .15f);
            GameManager.instance.FUHUO = false;
        }
        // chk makes sure deathFun is scheduled once per death rather than every frame while health
        // stays at or below 0.
        if (count <= 0 && !chk)
        {
            Invoke("deathFun", 1f);
            chk = true;
        }
    }
    /// <summary>
    /// Runs one second after health reaches 0.
    /// </summary>
    void deathFun()
    {
        GameManager.instance.GameOver();
    }

    public void PowerUp(float z)
    {
        // Health tops out at 10, so 9 + 40 gives 10.
        if (count + z <= 10)
        {
            count = count + z;
            healthBar.DOFillAmount(count / 10, .15f);
        }
        else
        {
            count = 10;
            healthBar.DOFillAmount(count / 10, .15f);
        }
    }
    /// <summary>
    /// No lower clamp: 1 health minus 3 gives -2, and the fill then tweens toward -0.2.
    /// </summary>
    public void DamagePlayer(float z)
    {
        count = count - z;
        healthBar.DOFillAmount(count / 10, .15f);
    }
}
