/*
 * Handles a ball entering a pocket trigger. The ball is stopped and handed back to gravity and
 * physics. A small push moves it toward the pocket, and the ball is destroyed half a second later.
 * If the lost ball is tagged Player, BilliardRuler spawns a new one.
 */
using UnityEngine;

public class BalliardHole : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.TryGetComponent<BilliardBallPlayer>(out BilliardBallPlayer cueBall))
        {
            Destroy(other.GetComponent<SphereCollider>());
            cueBall.speed = 0;
        }
        Rigidbody rigidbody = other.gameObject.GetComponent<Rigidbody>();
        rigidbody.velocity = Vector3.zero;
        rigidbody.useGravity = true;
        rigidbody.isKinematic = false;

        // The target point keeps the ball's own height, so the push is purely horizontal toward
        // the pocket's centre.
        Vector3 direction = (new Vector3(gameObject.transform.position.x,other.transform.position.y, gameObject.transform.position.z) - other.transform.position).normalized;
        rigidbody.AddForce(direction*0.3f, ForceMode.VelocityChange);
        if(other.gameObject.tag.Equals("Player"))
        {
            BilliardRuler.instance.SpawnPlayer();
        }
        Destroy(other.gameObject, 0.5f);
    }
}
