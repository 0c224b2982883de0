using UnityEngine;

/// <summary>
/// Each frame turns the player to the camera's yaw, keeping its own pitch and roll.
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
        // Euler angles in degrees.
        player.x = PlayerT.transform.eulerAngles.x;
        player.z = PlayerT.transform.eulerAngles.z;
        CameraRotation.y = CameraRoat.transform.eulerAngles.y;
        player = new Vector3(player.x, CameraRotation.y, player.z);
        rotation = Quaternion.Euler(player);
        PlayerT.transform.rotation = rotation;
    }
}
