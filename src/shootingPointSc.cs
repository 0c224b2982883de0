/*
 * Gives a shooting target 20 hit points, drops one per "shootPoint" trigger hit, and plays a death
 * animation before removing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class shootingPointSc : MonoBehaviour
{
    public Image fillBar;
    public int count;
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        count = 20;
        // With count at 20 the bar is full; after 5 hits it reads 15 / 20 = 0.75.
        fillBar.fillAmount = count / 20f;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "shootPoint")
        {
            DamageBoard();
        }
   
    }

    public void DamageBoard()
    {
        gameObject.GetComponent<shootingPointSc>().count--;
        Debug.Log("Health Value :" + count);
        fillBar.fillAmount = count / 20f;
        // Once count reaches 0, Death plays and the object is destroyed 3 s later, leaving time
        // for the animation.
        if (count <=0)
        {
            anim.SetTrigger("Death");
            Invoke("des", 3);
        }
      
        
    }
    void des()
    {
        Destroy(gameObject);
    }
}
