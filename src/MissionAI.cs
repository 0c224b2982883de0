/*
 * Per-scene mission settings, reached through a static instance. Start logs for Mission1; for
 * Mission3 it dims dirLight to 0.1, swaps in the nightMode skybox and sets the ambient sky color
 * to black. MissionDone only logs, and only for Mission1 and Mission2.
 */
using UnityEngine;

public enum Mission { Mission1, Mission2, Mission3 }

public class MissionAI : MonoBehaviour {

	public static MissionAI instance;
	public GameObject ootiCamera;
	public Mission mission;
  [Header("Only for Mission 3")]
  public Light dirLight;
	public Material nightMode;


    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start () {
		switch (mission)
		{
			case Mission.Mission1:
				print ("Mission 1 Start");
				break;
			case Mission.Mission3:
				dirLight.intensity=0.1f;
				RenderSettings.skybox = nightMode;
                RenderSettings.ambientSkyColor = Color.black;


                break;
		}
		
		print ("******* Level NO : " + Preferences.Instance.Level);
		
	}
	
	

	public void MissionDone(){
        switch (mission)
		{
			case Mission.Mission1:
				print("Mission 1 Done");
				break;
			case Mission.Mission2:
				print("Mission 2 Done");
				break;
		}
	}
	
	
}
