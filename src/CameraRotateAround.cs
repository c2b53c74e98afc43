/*
 * Orbits the camera around a target using touch. One finger drags to turn and two fingers pinch to
 * change distance. Start sets the starting distance and position. Update acts only while mouse
 * button 0 reads as held, and it changes the shared offset and the X/Y angles.
 */
using UnityEngine;

public class CameraRotateAround : MonoBehaviour
{

    public Transform target;
    public Vector3 offset;
    private float X;
    private float Y;
    public float sensitivity = 3.0f;
    public float limit = 80f;
    public float zoom = 0.25f;
    public float zoomMax = 10f;
    public float zoomMin = 3f;

    void Start()
    {
        // Keeps the pitch limit between 0 and 90, so the clamp on Y can never tip the camera over
        // the top.
        limit = Mathf.Abs(limit);
        if (limit > 90)
        {
            limit = 90;
        }
        // Starts halfway out: with zoomMax 10 the camera sits at z = -5 behind the target.
        offset = new Vector3(offset.x, offset.y, -Mathf.Abs(zoomMax) / 2);
        transform.position = target.position + offset;
    }

    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            if (Input.touchCount == 2)
            {
                Touch touchZero = Input.GetTouch(0);
                Touch touchOne = Input.GetTouch(1);

                Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
                Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

                float prevMagnitude = (touchZeroPrevPos - touchOnePrevPos).magnitude;
                float currentMagnitude = (touchZero.position - touchOne.position).magnitude;

                // A positive value means the fingers moved closer, which raises offset.z toward
                // zero and brings the camera nearer. With the defaults, the clamp keeps z between
                // -10 and -3.
                float differenceinMagnitudes = prevMagnitude - currentMagnitude;

                if (differenceinMagnitudes > 0)
                {
                    offset.z += zoom;
                }
                else if (differenceinMagnitudes < 0)
                {
                    offset.z -= zoom;
                }

                offset.z = Mathf.Clamp(offset.z, -Mathf.Abs(zoomMax), -Mathf.Abs(zoomMin));
            }
            if (Input.touchCount == 1)
            {
                // Yaw is rebuilt from the current rotation, while pitch Y accumulates so that it
                // can be clamped. A new pinch offset only reaches the camera position on this
                // one-finger path.
                X = transform.localEulerAngles.y + Input.GetTouch(0).deltaPosition.x * sensitivity;

                Y += Input.GetTouch(0).deltaPosition.y * sensitivity;


                Y = Mathf.Clamp(Y, -limit, limit);
                transform.localEulerAngles = new Vector3(-Y, X, 0);
                transform.position = transform.localRotation * offset + target.position;
            }
        }
    }
}
