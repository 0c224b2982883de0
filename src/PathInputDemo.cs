/*
 * Scrubs an SWS splineMove tween by hand instead of letting it play. The tween is started and
 * paused at once, and the arrow keys move progress, measured in seconds along the path and clamped
 * to the tween's duration.
 */
using UnityEngine;

using DG.Tweening;

public class PathInputDemo : MonoBehaviour {
	public float progress;
	public float speedMultiplier = 10;
	Animator animator;
	SWS.splineMove move;
	
	void Start () {
		animator = GetComponent<Animator>();
		move = GetComponent<SWS.splineMove>();
		move.StartMove();
		move.Pause(0f);
		progress = 0;
	}
	
	
	void Update () {
		//speed multiplier in percent
		float multi = speedMultiplier / 100;
		//time of the path total duration
		float duration = move.tween.Duration(true);
		
		//progress through the path with right / left arrow keys
		if(Input.GetKey("right"))
		{
			// With the default speedMultiplier of 10, multi is 0.1, so holding a key moves one
			// second of path per real second.
			progress += Time.deltaTime * 10 * multi;
			progress = Mathf.Clamp(progress, 0, duration);
			move.tween.fullPosition = progress;
		}
		
		if(Input.GetKey("left"))
		{
			progress -= Time.deltaTime * 10 * multi;
			progress = Mathf.Clamp(progress, 0, duration);
			move.tween.fullPosition = progress;
		}
		
		// Speed is sent to the animator only while a key is held and progress lies strictly
		// between the two ends.
		if((Input.GetKey("right") || Input.GetKey("left")) && progress != 0 && progress != duration)
			animator.SetFloat("Speed", move.speed);
		else
			animator.SetFloat("Speed", 0);
	}
	
	
	//handle off-navmesh rotation
	void LateUpdate () {
		// Runs after every Update and adds 180 degrees to the local Y angle on each frame that
		// left is held.
		if(Input.GetKey("left"))
		{
			Vector3 rot = transform.localEulerAngles;
		    rot.y += 180;
		    transform.localEulerAngles = rot;
		}
	}
}
