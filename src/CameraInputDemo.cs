/*
 * Keeps an SWS splineMove paused at the start of its path, resumes it on Up Arrow, and draws an
 * IMGUI box showing infoText whenever the tween is not playing; ShowInformation replaces that
 * text.
 */
using UnityEngine;
using DG.Tweening;


public class CameraInputDemo : MonoBehaviour {
	SWS.splineMove myMove;
	public string infoText = "Welcome to this customized input example";

	void Start () {
		myMove = gameObject.GetComponent<SWS.splineMove>();
		// StartMove builds the tween and Pause(0f) holds it at once, so Update's null check passes
		// while the object waits for input.
		myMove.StartMove();
		myMove.Pause(0f);
	}
	
	
	void Update () {
		if(myMove.tween == null || myMove.tween.IsPlaying()){return;}
		
		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			myMove.Resume();
		}
	}
	
	void OnGUI () {
		if(myMove.tween != null && myMove.tween.IsPlaying()){return;}
		
		GUI.Box(new Rect(Screen.width - 150, Screen.height/2,150,100),string.Empty);
		Rect rect = new Rect(Screen.width - 130, Screen.height/2 + 10,110,90);
		GUI.Label(rect, infoText);
	}
	
	
	public void ShowInformation(string text)
	{
		infoText = text;
	}
}
