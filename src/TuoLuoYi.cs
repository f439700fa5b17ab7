using UnityEngine;

public class TuoLuoYi : MonoBehaviour {
    bool gyinfo;
    Gyroscope go;
	// Use this for initialization
	void Start () {
        // Without a gyroscope, Update leaves the transform untouched.
        gyinfo = SystemInfo.supportsGyroscope;
        go = Input.gyro;
        go.enabled = true;
	}

    // Update is called once per frame
    void Update()
    {
        if (gyinfo)
        {
            var temp = go.attitude.eulerAngles;
            // Only the negated pitch is applied, as rotation around Y, so the object turns left
            // and right only.
            temp = new Vector3(-temp.x, -temp.y, temp.z);

            transform.eulerAngles = new Vector3(0, -temp.x, 0);

        }
    }
}
