/*
 * Makes the object follow the gyroscope, sampled every 0.05 s, moving each frame half the
 * remaining angle toward the converted attitude.
 */
using UnityEngine;

public class cameraControl : MonoBehaviour {
    private Gyroscope gyro;
    private Vector3 attitudeEuler;

    void Start()
    {
        Input.gyro.enabled = true;
        Input.gyro.updateInterval = 0.05f;
    }


    void Update()
    {
        if (Input.gyro.enabled)
        {
            attitudeEuler = Input.gyro.attitude.eulerAngles;
            transform.rotation = Quaternion.Slerp(transform.rotation, ConvertRotation(Input.gyro.attitude), slerpFactor);
        }
    }

    private Quaternion ConvertRotation(Quaternion q)
    {
        // Negating x and y switches the attitude's handedness to Unity's; the 90° x turn is then
        // applied on top.
        return Quaternion.Euler(90f, 0, 0)  * new Quaternion(-q.x, -q.y, q.z, q.w);
    }

    const float slerpFactor = 0.5f;
}
