/*
 * Holds one character's shop data (name, id, price, lock state and lock image) and handles
 * choosing that character. OnClickSelect saves the current Preferences level as LevelId and this
 * id as playerId. A level of 0 is raised to 1 and loads the Space scene, and any other level loads
 * Loading. The fade image is then shown and Panel hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class CharactorsIds : MonoBehaviour
{
    public string charactorName;
    public int id;
    public Image LockImage;
    public bool lockCharactor;
    public int price;
    public GameObject Panel;
    public Image FadeImage;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClickSelect()
    {
        int Id = Preferences.Instance.Level;
        PlayerPrefs.SetInt("LevelId", Id);
        if (PlayerPrefs.GetInt("LevelId") == 0)
        {
            Debug.Log("If Part");
            PlayerPrefs.SetInt("LevelId", 1);
            PlayerPrefs.SetInt("playerId", id);
            Preferences.Instance.Level = PlayerPrefs.GetInt("LevelId");
            Application.LoadLevel("Space");
        }
        else
        {
            Preferences.Instance.Level = PlayerPrefs.GetInt("LevelId");
            PlayerPrefs.SetInt("playerId", id);
            Application.LoadLevel("Loading");
        }

        FadeImage.gameObject.SetActive(true);

        Panel.SetActive(false);
    }
}
