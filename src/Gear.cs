using UnityEngine;

public class Gear : MonoBehaviour
{
    public float step;
    public int rotateDirection;

    [HideInInspector]
    public float speed;
    [HideInInspector]
    public bool isSlide = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Free spin while isSlide is set. Each physics step turns step * fixedDeltaTime *
    /// rotateDirection * speed degrees.
    /// </summary>
    void FixedUpdate()
    {
        if (isSlide)
            transform.Rotate(Vector3.up, step * Time.fixedDeltaTime * rotateDirection * speed);
    }

    public void Rotate(float angle)
    {
        // step/15 scales the dial angle. A gear with step 30 turns twice the dial delta, and
        // rotateDirection sets the sense.
        transform.Rotate(Vector3.up, rotateDirection * angle * (step / 15));
    }
}
