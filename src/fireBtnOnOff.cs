using UnityEngine;
using UnityEngine.UI;

public class fireBtnOnOff : MonoBehaviour
{
    public GameObject[] fireBtn;
    public GameObject[] civilianLife;
    public GameObject[] carthrough;

    // Start is called before the first frame update
    void Start()
    {
        // Loops over civilianLife's length, so fireBtn and carthrough need at least as many
        // entries.
        for (int i = 0; i < civilianLife.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("playerId"))
            {
                carthrough[i].SetActive(true);
                fireBtn[i].SetActive(true);
                civilianLife[i].SetActive(true);
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
