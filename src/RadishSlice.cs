using UnityEngine;

/// <summary>
/// Keeps one radish slice still until UnLeash turns on gravity and gives it a random impulse. The
/// impulse has x from -0.5 to 0.5, y from 0.3 to 0.6 and z from -0.5 to -0.3, so it always points
/// toward negative z. DisablePhysics makes it kinematic again.
/// </summary>
public class RadishSlice : MonoBehaviour
{
    Rigidbody r;
    MeshCollider meshCollider;

    // Use this for initialization
    void Start()
    {
        r = GetComponent<Rigidbody>();
        meshCollider = GetComponent<MeshCollider>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    //放飞自我
    public void UnLeash()
    {
        r.useGravity = true;
        r.isKinematic = false;
        r.AddForce(new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(0.3f, 0.6f), Random.Range(-0.3f, -0.5f)), ForceMode.Impulse);
    }

    public void DisablePhysics()
    {
        r.useGravity = false;
        r.isKinematic = true;
    }
}
