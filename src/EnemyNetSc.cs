/*
 * When a collider tagged Enemy enters this trigger, spawns the net prefab at the enemy's position
 * and rotation and reparents the enemy under it, so moving or destroying that net instance also
 * moves or destroys the enemy.
 */
using UnityEngine;

public class EnemyNetSc : MonoBehaviour
{
    public GameObject net;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Enemy")
        {
           GameObject netInst= Instantiate(net, other.transform.position, other.transform.rotation);
            other.gameObject.transform.SetParent(netInst.transform);
            Debug.Log("Enemy Detect");
        }
    }
}
