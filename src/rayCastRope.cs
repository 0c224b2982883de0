/*
 * Lets the player jump onto buildings by double-tapping them. FixedUpdate arms ImageOnOff.RayChk
 * when the Ray axis reads 1, the Jump, Aim and Fly axes read 0, and the camera is not zoomed. A
 * double tap then raycasts from the main camera. A hit on a "build" or "buildL" collider stores
 * the target and sets a flag, and Update acts on that flag by tweening the Player rigidbody onto
 * the target.
 */
using UnityEngine;
using ControlFreak2;
using DG.Tweening;

public class rayCastRope : MonoBehaviour
{
    public GameObject Player;
    public GameObject[] playersArray;
    public bool fireChk;
    bool rayChk;
    GameObject jumpTarget;
    public bool fireChkL;
    float time;
    Touch touch;
    int TapCount;
    int hitCount;
    public float MaxDubbleTapTime;
    float NewTime;

    // Start is called before the first frame update
    void Start()
    {
        // If several entries are active, the last one becomes Player.
        if(!Player)
        {
            for (int i = 0; i < playersArray.Length; i++)
            {
                if (playersArray[i].activeInHierarchy)
                {
                    Player = playersArray[i];
                }
              
            }
        }
    }
    private void FixedUpdate()
    {
        if(CF2Input.GetAxis("Jump") == 0 && CF2Input.GetAxis("Aim") == 0 && CF2Input.GetAxis("Fly") == 0 && !ThirdPersonOrbitCamBasic.zoomChk && CF2Input.GetAxis("Ray") == 1 )
        {
            ImageOnOff.RayChk = true;
          
        }
        // Only single-finger input counts; while two or more fingers are down, no taps are
        // counted.
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Began)
            {
                TapCount += 1;
            }

            // While the first tap is held, each step pushes the window forward, so
            // MaxDubbleTapTime counts from the last step the finger was down, not from the first
            // touch.
            if (TapCount == 1)
            {
                NewTime = Time.time + MaxDubbleTapTime;
            }

            else if (TapCount == 2 && Time.time <= NewTime)
            {
                // The second tap raycasts only while RayChk is armed.
                if (touch.phase == TouchPhase.Began && ImageOnOff.RayChk)
                {
                    Ray ray = Camera.main.ScreenPointToRay(touch.position);
                    if (Physics.Raycast(ray, out RaycastHit hit))
                    {

                        Debug.DrawRay(transform.position, Vector3.forward, Color.red);
                        // Any hit, tagged or not, disarms the ray and resets the tap count, so
                        // each arming allows at most one jump attempt.
                        ImageOnOff.RayChk = false;
                        TapCount = 0;
                        if (hit.collider.tag == "build")
                        {

                            fireChk = true;
                            jumpTarget = hit.collider.gameObject;
                            hitCount = 0;
                        }
                        else if (hit.collider.tag == "buildL")
                        {

                            fireChkL = true;
                            jumpTarget = hit.collider.gameObject;
                            hitCount = 0;
                        }
                    }
                }
            }

        }
        // Once the window passes, the count resets, so a slow second tap starts a new double tap
        // instead of firing.
        if (Time.time > NewTime)
        {
            TapCount = 0;
        }
    }
  
    // Update is called once per frame
    void Update()
    {
        // The flag is cleared before the jump, so each hit starts a single tween; "build" is
        // checked first if both flags are set.
        if (fireChk)
        {
            fireChk = false;
            // With a target at y = 10, this jumps to y = 25 with jump power 5, one bounce, over 2
            // s; "buildL" targets use +55, power 15 and 3 s.
            Player.GetComponent<Rigidbody>().DOJump(new Vector3(jumpTarget.transform.position.x, jumpTarget.transform.position.y+15, jumpTarget.transform.position.z), 5, 1, 2);

        }
        else if (fireChkL)
        {
            fireChkL = false;
            Player.GetComponent<Rigidbody>().DOJump(new Vector3(jumpTarget.transform.position.x, jumpTarget.transform.position.y + 55, jumpTarget.transform.position.z), 15, 1, 3);

        }

    }
    public void raysent()
    {
        rayChk = true;
    }
}
