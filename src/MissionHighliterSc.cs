/*
 * When the player enters this trigger, records its mission id, turns on the related mission
 * manager, and hides every highlighter.
 */
using UnityEngine;

public class MissionHighliterSc : MonoBehaviour
{
    public int MissionId;
    public GameObject relatedMisManager;
    public GameObject[] allHiglighters;

    public  void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            PlayerPrefs.SetInt("missionId", MissionId);
            relatedMisManager.SetActive(true);
            for (int i = 0; i < allHiglighters.Length; i++)
            {
                allHiglighters[i].SetActive(false);
                // Removing each MapMarker as well as hiding the highlighter takes it off the mini
                // map.
                Destroy(allHiglighters[i].GetComponent<MapMarker>());
            }
            
        }
    }
}
