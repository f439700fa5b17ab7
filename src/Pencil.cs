/*
 * Breaks a pencil into two halves when something enters its trigger. The trigger is removed, and
 * each half's collider and physics are switched on. The halves are pushed apart along their right
 * axes by breakVelociy. Particles, sound and a vibration play, and the object is destroyed a
 * second later.
 */
using UnityEngine;
public class Pencil : MonoBehaviour
{
    private AudioSource source;
    public BoxCollider trigger;
    public Rigidbody r1;
    public Rigidbody r2;
    public MeshCollider m1;
    public MeshCollider m2;
    public GameObject particle;
    public float breakVelociy;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // The 1 key breaks the pencil the same way a trigger hit does.
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            UnLeash();
        }
    }

    public void UnLeash()
    {
        Destroy(trigger);
        particle.SetActive(true);
        m1.enabled = true;
        m2.enabled = true;
        r1.isKinematic = false;
        r2.isKinematic = false;
        r1.AddForce(r1.gameObject.transform.right * breakVelociy, ForceMode.VelocityChange);
        r2.AddForce(-r2.gameObject.transform.right * breakVelociy, ForceMode.VelocityChange);
        source.Play();
        GameInstance.instance.Vibrate("150");
        Destroy(gameObject, 1);
    }

    private void OnTriggerEnter(Collider other)
    {
        UnLeash();
    }
}
