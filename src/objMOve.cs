/*
 * Moves this object on its local axes from two ControlFreak2 input axes, at speed units per
 * second.
 */
using UnityEngine;
using ControlFreak2;
public class objMOve : MonoBehaviour
{
    public float horDirection;
    public float verDirection;
    public int speed = 20;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        horDirection = CF2Input.GetAxis("FMove");
       verDirection = CF2Input.GetAxis("FUD");
        // Readings between -0.5 and 0.5 are a dead zone; a positive FMove moves along local down
        // and a negative one along local up.
        if (horDirection > 0.5)
        {
            transform.Translate(-Vector3.up * speed * Time.deltaTime);
        }
        else if (horDirection < -0.5)
        {
            transform.Translate(Vector3.up * speed * Time.deltaTime);
        }
         // This is a separate if, not else-if, so both axes can move the object in the same frame,
         // giving diagonal motion.
         if (verDirection > 0.5)
        {
            transform.Translate(Vector3.right * speed * Time.deltaTime);
        }
        else if (verDirection < -0.5)
        {
            transform.Translate(-Vector3.right * speed * Time.deltaTime);
        }

    }
}
