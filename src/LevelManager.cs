/*
 * Activates the level object matching the 1-based Preferences.Level and deactivates the rest. With
 * isTesting, it writes TestLevel into Preferences and activates only that entry, leaving the
 * others as they are.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject[] Levels;
	public bool isTesting;
	public int TestLevel;
	void Start () {
		print (".........Levels LEngth " + Levels.Length);
		if (isTesting) {
			Preferences.Instance.Level = TestLevel;
			Levels [TestLevel-1].SetActive (true);
		} 
		else {
			for (int i = 0; i < Levels.Length; i++) {
				if (i == Preferences.Instance.Level - 1) {
					Levels [i].SetActive (true);
				}
				else {
					Levels [i].SetActive (false);
				}
			}
		}
		
	
	}

}
