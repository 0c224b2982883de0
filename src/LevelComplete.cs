/*
 * A Player-tagged collider entering this trigger disables the nearest Animator and MeshRenderer on
 * this object or its parents, then calls GameManager.LevelComplete.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {


	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			transform.GetComponentInParent<Animator>().enabled = false;
			transform.GetComponentInParent<MeshRenderer>().enabled = false;

			GameManager.instance.LevelComplete();
		}
	}


}
