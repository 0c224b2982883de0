/*
 * Animates water by swapping this renderer's material to the next entry of Water every 0.15
 * seconds and wrapping back to the first.
 */
using UnityEngine;

public class WaterImageMover : MonoBehaviour
{
    public GameObject WaterMaterial;
    Material temp;
    public Material[] Water;

    /// <summary>
    /// Static, so all movers share and each advances this one index.
    /// </summary>
    public static int count;
    void Start()
    {
        InvokeRepeating("WaterMove", 0.15f, 0.15f);
        temp = GetComponent<Renderer>().material;
    }

    void Update()
    {
        
    }

    void WaterMove()
    {
        for (int i = 0; i < Water.Length; i++)
        {
            if(i == count)
            {
                temp = Water[i];
                GetComponent<Renderer>().material = temp;
            }
        }

        // With three materials, count runs 0, 1, 2, then resets to 0.
        if(count < Water.Length - 1)
        {
            count++;
        }
        else
        {
            count = 0;
        }        
    }
}
