/*
 * Pans this object's yaw at 20 degrees per second from the ControlFreak2 axis FMove, inside a
 * window centred on its starting yaw.
 */
using UnityEngine;
using ControlFreak2;

public class camerRotate2 : MonoBehaviour
{

    public float minAnglef;
    public float minAnglefA;
    public float maxAnglef;
    public float maxAnglefA;
    Vector3 snapBackMax;
    Vector3 snapBackMin;
    float angle;
    float A;
    float temp2;
    float temp3;
    bool chk;
    public float InputH;

    void Start()
    {
        // Builds two windows from the start yaw: input stops near ±40 degrees, and anything beyond
        // ±45 snaps back to ±40. For example, a start of 90 gives hard limits 45 and 135 and input
        // limits 50 and 130.
        angle = this.transform.eulerAngles.y;
        minAnglef = angle - 45;
        maxAnglef = angle + 45;
        minAnglefA = angle - 40;
        maxAnglefA = angle + 40;
        snapBackMax = new Vector3(this.transform.eulerAngles.x, maxAnglefA , this.transform.eulerAngles.z);
        snapBackMin = new Vector3(this.transform.eulerAngles.x, minAnglefA, this.transform.eulerAngles.z);
    }

    // Update is called once per frame
    void Update()
    {
        InputH = ControlFreak2.CF2Input.GetAxis("FMove");
        // eulerAngles.y reads in the 0 to 360 range, so these limits hold as written only when the
        // start yaw is at least 45 degrees from both 0 and 360.
        if (transform.eulerAngles.y > maxAnglef)
        {
            transform.eulerAngles = snapBackMax;
        }
        else if(transform.eulerAngles.y < minAnglef)
        {
            transform.eulerAngles = snapBackMin;
        }

        if (InputH > 0.0f)
        {
            // Turning positive needs yaw below the input maximum; the lower test only excludes
            // angles past the hard minimum.
            if (transform.eulerAngles.y > minAnglef) 
            {
                if (transform.eulerAngles.y < maxAnglefA)
                {
                    transform.Rotate(Vector3.up * 20 * Time.deltaTime);
                    Debug.Log(transform.eulerAngles.y);
                }
            }
        }

        else if (InputH < 0.0f)
        {
            if (transform.eulerAngles.y > minAnglefA)
            {
                if(transform.eulerAngles.y < maxAnglef)
                {
                    transform.Rotate(Vector3.up * -20 * Time.deltaTime);
                    Debug.Log(transform.eulerAngles.y);
                }
            }
        }
    
    }
}
