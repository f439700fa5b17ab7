/*
 * Represents one soap cube, tinted with its soap's color. The first time the knife's trigger
 * touches it while it is kinematic, it turns dynamic and solid, takes a random impulse and leaves
 * its line. Leaving can end the level. After that, direct collisions with the knife push it away
 * along z.
 */
using UnityEngine;

public class SoapCube : MonoBehaviour
{
    public SoapLine line;
    private Rigidbody r;
    private MeshCollider meshCollider;
    private MeshRenderer meshRender;

    // Use this for initialization
    void Start()
    {
        r = GetComponent<Rigidbody>();
        meshCollider = GetComponent<MeshCollider>();
        meshRender = GetComponent<MeshRenderer>();
        // The second material gets the soap's color, which Soap set in Awake.
        meshRender.materials[1].color = line.soap.randomColor;
        Destroy(meshRender.materials[0]);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Knife"))
        {
            // Only a kinematic cube responds, so a cube is released once; the next line makes its
            // collider solid, and later knife contacts go to OnCollisionEnter.
            if (r.isKinematic)
            {
                r.isKinematic = false;
                r.useGravity = true;
                meshCollider.isTrigger = false;
                r.AddForce(new Vector3(Random.Range(-2f, 2f), Random.Range(0.2f, 0.5f), Random.Range(-2f, 2f)), ForceMode.Impulse);
                line.Remove(this);
                GameInstance.instance.Vibrate("150");
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.gameObject.tag.Equals("Knife"))
        {
            Vector3 direction = transform.position - collision.collider.transform.position;
            // The vertical part is dropped so the push uses only the horizontal offset from the
            // knife.
            direction = new Vector3(direction.x, 0, direction.z);
            direction = direction.normalized;
            // Only the z part of the offset is kept, scaled by 5; x and y are random.
            r.AddForce(new Vector3(Random.Range(-2.5f, 2.5f), Random.Range(0.5f, 1f), direction.z * 5), ForceMode.Impulse);
        }
    }
}
