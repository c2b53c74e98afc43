/*
 * Turns the object with the mouse: yaw adds horizontal motion to the current angle, while pitch is
 * kept as its own running total clamped to ±90 degrees.
 */
using UnityEngine;

public class ObjectRotate : MonoBehaviour
{
    private float X, Y;
    public float sensitivity = 3.0f;

    void Update()
    {
        X = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivity;
        Y += Input.GetAxis("Mouse Y") * sensitivity;
        Y = Mathf.Clamp(Y, -90, 90);
        transform.localEulerAngles = new Vector3(-Y, X, 0);
    }
}
