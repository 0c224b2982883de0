/*
 * Animates a loading-style display: the circle spins every frame while Bars reveals one left/right
 * bar pair each delay seconds.
 */
using UnityEngine;

public class UiManageSc : MonoBehaviour
{
    public GameObject circle;
    public GameObject[] leftBars;
    public GameObject[] rightBars;
    int count;
    public float speed;
    public float delay;
    // Start is called before the first frame update
    void Start()
    {
        // With 3 left bars, calls 1 to 3 reveal bars 0, 1 and 2, and the fourth call (count 3)
        // cancels the repeat.
        InvokeRepeating("Bars", 0,delay);
    }

    // Update is called once per frame
    void Update()
    {
        circle.transform.Rotate(Vector3.forward * speed * Time.deltaTime);
    }
  void Bars()
    {
        if (count < leftBars.Length)
        {
            for (int i = 0; i < leftBars.Length; i++)
            {
                if (i == count)
                {
                    leftBars[i].SetActive(true);
                    // rightBars needs at least as many entries as leftBars, because the same index
                    // is used for both.
                    rightBars[i].SetActive(true);
                }
            }

        }
        else
            CancelInvoke("Bars");

        count = count + 1;
    }
    
}
