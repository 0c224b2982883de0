using UnityEngine;

public class ImageRotate : MonoBehaviour
{
    public float speed;
    Vector3 rota;
    // Start is called before the first frame update
    void Start()
    {
        // The step is fixed from the first frame's deltaTime, so the spin rate per second follows
        // the frame rate.
        rota = new Vector3(0, 0, speed * Time.deltaTime);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(rota);
    }
}
