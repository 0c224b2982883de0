using UnityEngine;
using UnityEngine.UI;

public class MsgScript : MonoBehaviour
{

    public string Messag;
    public Text msgText;

    public GameObject MsgPanel;
    // Start is called before the first frame update
    void Start()
    {
        MsgPanel.SetActive(true);
        msgText.text = "" + Messag;


        // The panel hides itself 8 s after this object starts.
        Invoke("MessageOff", 8);

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void MessageOff()
    {
        MsgPanel.SetActive(false);
    }
}
