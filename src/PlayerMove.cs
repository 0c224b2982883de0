/*
 * Hold-to-move UI control. Pointer down sets isPointerDown, and pointer up or the pointer leaving
 * the control clears it. Update then either pushes the chosen character forward with a Speed of
 * 0.4 or sets Speed to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PlayerMove : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public GameObject Player1, Player2, Player3;
    private GameObject CurrentPlayer;
    public bool isPointerDown = false;
    void Update()
    {
        if (isPointerDown)
        {
            MovePlayer();
        }
        else
        {
            CurrentPlayer.GetComponent<Animator>().SetFloat("Speed", 0);
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        isPointerDown = true;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        isPointerDown = false;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        isPointerDown = false;
    }
    private void Start()
    {
        // Start picks the character by playerId before the first Update, which needs CurrentPlayer
        // set.
        if (PlayerPrefs.GetInt("playerId") == 0) CurrentPlayer = Player1;
        else if (PlayerPrefs.GetInt("playerId") == 1) CurrentPlayer = Player2;
        else if (PlayerPrefs.GetInt("playerId") == 2) CurrentPlayer = Player3;
    }

    public void MovePlayer()
    {
        // Moves 0.04 units per frame with no deltaTime, so the speed follows the frame rate.
        CurrentPlayer.transform.position += CurrentPlayer.transform.forward * 0.04f;
        CurrentPlayer.GetComponent<Animator>().SetFloat("Speed", 0.4f);
    }
}
