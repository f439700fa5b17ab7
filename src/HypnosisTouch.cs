/*
 * Each tap raises the animator speed by 0.5 up to 2, then sets it back to 1, giving the cycle 1,
 * 1.5, 2, 1.
 */
using UnityEngine;

public class HypnosisTouch : MonoBehaviour
{
    public Animator animator;

    private float speed = 1f;
    void Start()
    {

    }

    void Update()
    {
        
    }

    private void OnMouseDown()
    {
        if(speed < 2f)
        {
            speed += 0.5f;
        }
        else
        {
            speed = 1f;
        }
        animator.speed = speed;
    }
}
