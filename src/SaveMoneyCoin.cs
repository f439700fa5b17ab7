/*
 * A coin dragged by touch. OnMouseDown claims the newest finger and turns gravity off. Each Update
 * raycasts that finger against layer 2 and, on a Knife-tagged hit, pulls the coin toward the hit
 * point. OnMouseUp restores gravity, and inside a fixed region it also makes the collider a
 * trigger and lays the coin flat. Every collision plays a random clip.
 */
using UnityEngine;

public class SaveMoneyCoin : MonoBehaviour
{
    int fingerId = -1;
    Rigidbody r;
    MeshCollider meshCollider;
    public AudioClip[] clips;

    public enum SaveMoneySize
    {
        Small,
        Middle,
        Large,
    }

    public SaveMoneySize size;
    AudioSource source;

    // Start is called before the first frame update
    void Start()
    {
        r = GetComponent<Rigidbody>();
        meshCollider = GetComponent<MeshCollider>();
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (fingerId != -1)
        {
            var touch = GetTouch();
            //点到的地方
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(touch.position), out hit, 10000, 1 << 2))
            {
                if (hit.collider.gameObject.tag.Equals("Knife"))
                {
                    //位置相减的距离，vector3自带求距离的方法，返回值就是距离
                    float distance = Vector3.Distance(hit.point, transform.position);
                    // Force steps down with distance: 50 beyond 0.1 units, 25 between 0.05 and
                    // 0.1, and none closer. Velocity is zeroed each frame, so only the current
                    // frame's force moves the coin.
                    if (distance > 0.1f)
                    {
                        r.velocity = Vector3.zero;
                        r.AddForce((hit.point - transform.position).normalized * 50f, ForceMode.Force);
                    }
                    else if (distance > 0.05f && distance <= 0.1f)
                    {
                        r.velocity = Vector3.zero;
                        r.AddForce((hit.point - transform.position).normalized * 25f, ForceMode.Force);
                    }
                    else
                    {
                        r.velocity = Vector3.zero;
                    }
                    // Above y 0.8 the coin turns toward the same 90 degree x rotation used on
                    // deposit, at up to 1080 degrees per second.
                    if (transform.position.y > 0.8f)
                    {
                        //横着删
                        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(90, 0, 0), Time.deltaTime * 1080f);
                    }
                }
                else
                {
                    // A hit on anything not tagged Knife holds the coin still.
                    r.velocity = Vector3.zero;
                }
            }
        }
    }

    void OnMouseDown()
    {
        // A second finger cannot take over a coin that is already held.
        if (fingerId == -1)
        {
            fingerId = Input.touches[Input.touchCount - 1].fingerId;
            r.useGravity = false;
            r.velocity = Vector3.zero;
        }
    }

    void OnMouseUp()
    {
        fingerId = -1;
        //判断，在储蓄罐范围内的就收起来
        var position = transform.position;
        // The deposit region is x from -0.085 to 0.12 with y of at least 0.83. Gravity is restored
        // in either case.
        if (position.x >= -0.085f && position.x <= 0.12f && position.y >= 0.83f)
        {
            meshCollider.isTrigger = true;
            transform.rotation = Quaternion.Euler(90, 0, 0);
            r.velocity = Vector3.zero;
        }
        r.useGravity = true;
    }

    /// <summary>
    /// 获取当前手指的touch
    /// </summary>
    public Touch GetTouch()
    {
        Touch t = new Touch();
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.touches[i].fingerId == fingerId)
            {
                t = Input.touches[i];
                break;
            }
        }
        return t;
    }

    void OnCollisionEnter(Collision collision)
    {
        source.clip = clips[Random.Range(0, clips.Length)];
        source.Play();
    }
}
