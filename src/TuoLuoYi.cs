/*
 * Yaws the object to follow the gyroscope on devices that have one.
 */
using UnityEngine;

public class TuoLuoYi : MonoBehaviour {
    bool supportsGyroscope;
    Gyroscope gyro;
	// Use this for initialization
	void Start () {
        supportsGyroscope = SystemInfo.supportsGyroscope;
        gyro = Input.gyro;
        gyro.enabled = true;
	}

    // Update is called once per frame
    void Update()
    {
        if (supportsGyroscope)
        {
            var euler = gyro.attitude.eulerAngles;
            euler = new Vector3(-euler.x, -euler.y, euler.z);

            // The two negations cancel: an attitude x of 30° gives a y rotation of 30°.
            transform.eulerAngles = new Vector3(0, -euler.x, 0);

        }
    }
}
