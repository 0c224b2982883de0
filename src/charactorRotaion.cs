using UnityEngine;

/// <summary>
/// Each frame rebuilds the player rotation from raw quaternion components, not angles.
/// </summary>
public class charactorRotaion : MonoBehaviour
{

    public Vector3 camerarotation;
    public Vector3 player;
    public GameObject PlayerT;
    public GameObject CameraRoat;
    Vector3 CameraRotation;
    Quaternion rotation;

    void Start()
    {
    }

    void Update()
    {
        // These are quaternion x, z and y fields (about -1..1), not degrees, used as a look
        // direction.
        player.x = PlayerT.transform.rotation.x;
        player.z = PlayerT.transform.rotation.z;
        CameraRotation.y = CameraRoat.transform.rotation.y;
        player = new Vector3(player.x, CameraRotation.y, player.z);
        // A zero vector here makes LookRotation return identity.
        rotation = Quaternion.LookRotation(player);
        PlayerT.transform.rotation = rotation;
    }
}
