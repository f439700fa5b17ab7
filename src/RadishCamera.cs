using UnityEngine;

//radish场景中摄像机跟随刀移动
public class RadishCamera : MonoBehaviour
{
    public Transform knife;
    float zDelta;

    // Use this for initialization
    void Start()
    {
        // Fixed z gap between knife and camera, taken at start and kept in LateUpdate.
        zDelta = knife.position.z - transform.position.z;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void LateUpdate()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, knife.position.z - zDelta);
    }
}
