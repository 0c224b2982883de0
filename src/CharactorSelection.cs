/*
 * Runs the character shop. It keeps a coin balance under money, starting at 30000 the first time,
 * unlocks characters recorded under the UCId keys, and shows each entry's lock image, buy button
 * and price. Buying takes two steps: Buy stores the chosen index under buyId and opens the confirm
 * panel. BuyOk reads that index back, charges the price if the balance covers it, unlocks the
 * character and records its id under one of four UCId keys.
 */
using UnityEngine;
using UnityEngine.UI;
public class CharactorSelection : MonoBehaviour
{
    /// <summary>
    /// Every entry needs a CharactorsIds and a Button, and index i pairs with buyBtn[i].
    /// </summary>
    public GameObject[] charactors;
    public Text moneyText;
    public int Money, Id;
    public Button[] buyBtn;
    public Image buyPanel, InsufficientPanel;
    public string Name;
    public Text CharactorAmount;
    void Start()
    {
        if (PlayerPrefs.HasKey("money"))
        {

        }
        else
        {
            PlayerPrefs.SetInt("money", 30000);
        }
        Money = PlayerPrefs.GetInt("money");
        moneyText.text = ""+PlayerPrefs.GetInt("money");
        unlockCharactors();
        CharactorsOnOff();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Refreshes every entry from its lockCharactor flag. All locked entries share one
    /// CharactorAmount text, so it ends up showing the price of the last locked character in the
    /// array.
    /// </summary>
    public void CharactorsOnOff()
    {
        for (int i = 0; i < charactors.Length; i++)
        {
            if (charactors[i].GetComponent<CharactorsIds>().lockCharactor == false)
            {
                charactors[i].GetComponent<Button>().interactable = true;
                charactors[i].GetComponent<CharactorsIds>().LockImage.gameObject.SetActive(false);
                buyBtn[i].gameObject.SetActive(false);
            }
            else if (charactors[i].GetComponent<CharactorsIds>().lockCharactor == true)
            {
                int price = charactors[i].GetComponent<CharactorsIds>().price;
                CharactorAmount.gameObject.SetActive(true);
                CharactorAmount.text = ""+price;
                charactors[i].GetComponent<Button>().interactable = false;
                charactors[i].GetComponent<CharactorsIds>().LockImage.gameObject.SetActive(true);
                buyBtn[i].gameObject.SetActive(true);


            }

        }
    }
    /// <summary>
    /// Reloads the balance so BuyOk compares against the saved amount, then remembers the pressed
    /// button's index through buyId.
    /// </summary>
    public void Buy(int i)
    {
        Debug.Log(Id);
        Money = PlayerPrefs.GetInt("money");
        PlayerPrefs.SetInt("buyId", i);
        buyPanel.gameObject.SetActive(true);
    }
    public void BuyOk()
    {
        // The character to buy comes from "buyId", written by Buy with its button's index.
        Id = PlayerPrefs.GetInt("buyId");
        // A balance equal to the price is enough.
        if (Money >= charactors[Id].GetComponent<CharactorsIds>().price)
        {
            charactors[Id].GetComponent<CharactorsIds>().lockCharactor = false;
            buyPanel.gameObject.SetActive(false);
            Money = Money - charactors[Id].GetComponent<CharactorsIds>().price;
            PlayerPrefs.SetInt("money", Money);
            moneyText.text = "" + Money;
            CharactorsOnOff();
            Name = charactors[Id].GetComponent<CharactorsIds>().charactorName;
            // Id now takes the component's own id, which picks the UCId key. Only ids 1 to 4 are
            // recorded, so any other id stays unlocked only until the scene starts again.
            Id = charactors[Id].GetComponent<CharactorsIds>().id;
            if (Id == 1)
            {
                PlayerPrefs.SetInt("UCId", Id);
            }
            else if (Id == 2)
            {
                PlayerPrefs.SetInt("UCId2", Id);
            }
            else if (Id == 3)
            {
                PlayerPrefs.SetInt("UCId3", Id);
            }
            else if (Id == 4)
            {
                PlayerPrefs.SetInt("UCId4", Id);
            }


        }
        else
        {
            buyPanel.gameObject.SetActive(false);
            InsufficientPanel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Compares each array index with the four saved UCId values, so a stored id must equal the
    /// character's position in the array. A missing key reads as 0, which makes index 0 match and
    /// start unlocked.
    /// </summary>
    public void unlockCharactors()
    {
        for (int i = 0; i < charactors.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("UCId"))
            {
                charactors[i].GetComponent<CharactorsIds>().lockCharactor = false;
            }
            else if (i == PlayerPrefs.GetInt("UCId2"))
            {
                charactors[i].GetComponent<CharactorsIds>().lockCharactor = false;
            }
            else if (i == PlayerPrefs.GetInt("UCId3"))
            {
                charactors[i].GetComponent<CharactorsIds>().lockCharactor = false;
            }
            else if (i == PlayerPrefs.GetInt("UCId4"))
            {
                charactors[i].GetComponent<CharactorsIds>().lockCharactor = false;
            }
        }
    }

    public void BuyCancel()
    {
        buyPanel.gameObject.SetActive(false);
    }
    public void InsufficientPanelOk()
    {
        InsufficientPanel.gameObject.SetActive(false);
    }
}
