/*
 * PressPlayer hides the player-selection dialog and shows the loading object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PlayerSelection : MonoBehaviour {

	public GameObject dailPlayerSelection;
	public GameObject loading;

	public void PressPlayer (int levelNo) {
		dailPlayerSelection.SetActive(false);
		loading.SetActive (true);
	}

}
