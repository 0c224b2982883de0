/*
 * Holds references to two player objects, and its Start does nothing.
 */
using UnityEngine;

public class nextPreviousBtn : MonoBehaviour
{
    public GameObject playerOne, playerTwo;


    void Start()
    {

    }

   
}
