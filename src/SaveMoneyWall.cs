/*
 * Any body with gravity on that hits this wall gets a unit impulse along the wall's forward
 * direction.
 */
using UnityEngine;

public class SaveMoneyWall : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.collider.gameObject.TryGetComponent<Rigidbody>(out Rigidbody r))
        {
            if(r.useGravity)
            {
                r.AddForce(transform.forward, ForceMode.Impulse);
            }
        }
    }
}
