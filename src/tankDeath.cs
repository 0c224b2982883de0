using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Tracks tank health from 20 down, shows it on tankHealthImage as count / 20, adds flames at half
/// health, and on death pays a reward and removes the tank.
/// </summary>
public class tankDeath : MonoBehaviour
{
    public int count;
    int temp;
    public GameObject flame1;
    public GameObject flame2;
    public Image tankHealthImage;
    public static bool aimOff;
    bool rewardChk;
    void Start()
    {   
        count = 20;
        temp = count;
        tankHealthImage.fillAmount = count / 20f;


    }
    void camOff()
    {
       
    }
    public void DamageTank()
    {
        gameObject.GetComponent<tankDeath>().count--;
        // At exactly 10, half health, the bar reads 0.5 and the first flame appears.
        if(count ==10)
        {
            flame1.SetActive(true);
        }
        if (count <= 0)
        {
            // rewardChk pays the 30 coins once, even if further hits arrive before the tank is
            // destroyed.
            if (!rewardChk)
            {
                JumpansSpeedControll.instance.Reward(30);
                rewardChk = true;
            }
            flame2.SetActive(true);
            gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().Stop();
            // Turning the sphere collider off stops further trigger contacts on the dying tank.
            gameObject.GetComponent<SphereCollider>().enabled = false;
            bulletSpawn1.tankDeathChk = true;
            // The 4 s delay lets the flames and death state show before the tank is destroyed.
            Invoke("Complete", 4);
        }
        tankHealthImage.fillAmount = count / 20f;
    }

    void Complete()
    {
        Destroy(gameObject); 

    }
    
    
}
