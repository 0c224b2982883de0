// Stand-in for the third-person controller asset: the members the scripts read and set.
using UnityEngine;

public class GenericBehaviour : MonoBehaviour { }

public class ThirdPersonOrbitCamBasic : MonoBehaviour
{
    public static bool zoomChk;
    /// <summary>The camera's yaw in degrees.</summary>
    public float GetH => transform.eulerAngles.y;
}

public class BasicBehaviour : MonoBehaviour
{
    public Transform playerCamera;
    public Vector3 lastDirection;
    public ThirdPersonOrbitCamBasic GetCamScript => playerCamera.GetComponent<ThirdPersonOrbitCamBasic>();
    public void SetLastDirection(Vector3 direction) => lastDirection = direction;
}

public class MoveBehaviour : GenericBehaviour
{
    public float sprintSpeed = 2;
    public float jumpHeight = 1.5f;
}

public class FlyBehaviour : GenericBehaviour
{
    public float flyMaxVerticalAngle = 60;
}

public class AimBehaviourBasic : GenericBehaviour
{
    public static bool fireChk;
}
