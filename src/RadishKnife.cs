/*
 * Runs a knife along a list of cut positions. Slash starts the slice animation only while canSlash
 * is true. Slice frees the slice that matches the current index, and Move steps the knife to the
 * next position. After the last position, it has RadishRuler swap in a new radish and glides back
 * to the first position over 0.7 seconds, blocking slashes until it arrives.
 */
using System.Collections;
using UnityEngine;

public class RadishKnife : MonoBehaviour
{
    public Animator animator;
    public GameObject[] positions; //每个切割位置
    int index = 0;
    private bool canSlash = true;
    public AudioSource cutSound; //切片的时候的声音

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayCutSound()
    {
        cutSound.Play();
    }

    //切片动画
    public void Slash()
    {
        if (canSlash)
        {
            // A zero-length crossfade on layer 0 restarts the slice state at once.
            animator.CrossFade("KnifeSlice", 0, 0);
        }
    }

    //解放萝卜片动画
    public void Slice()
    {
        // The knife's index doubles as the slice index, so positions and slices must line up one
        // to one.
        RadishRuler.instance.UnLeashNext(index);
    }

    //移动到下一个位置
    public void Move()
    {
        // Example: with 5 positions, indexes 0 to 3 step forward, and the move made at index 4
        // returns to the start.
        if (index < positions.Length - 1)
        {
            index++;
            // Stopping earlier moves keeps two coroutines from fighting over the position.
            StopAllCoroutines();
            StartCoroutine(MoveToPoint(new Vector3(transform.position.x, transform.position.y, positions[index].transform.position.z)));
        }
        else
        {
            index = 0;
            canSlash = false;
            RadishRuler.instance.DestroyRadish();
            StopAllCoroutines();
            StartCoroutine(MoveToStartPoint(new Vector3(transform.position.x, transform.position.y, positions[index].transform.position.z)));
        }
    }
    
    IEnumerator MoveToStartPoint(Vector3 position)
    {
        Vector3 current = transform.position;
        float passedTime = 0;
        while (passedTime < 0.7f)
        {
            transform.position = Vector3.Lerp(current, position, passedTime / 0.7f);
            // The loop ends as soon as the time reaches 0.7, before a lerp with t equal to 1, so
            // the exact position is set after it.
            passedTime = Mathf.Clamp(passedTime + Time.deltaTime, 0, 0.7f);
            yield return null;
        }
        canSlash = true;
        transform.position = position;
    }

    IEnumerator MoveToPoint(Vector3 position)
    {
        while (transform.position != position)
        {
            // Moves 0.02 units per frame, so the speed depends on the frame rate; MoveTowards
            // lands exactly on the target, so the equality check ends the loop.
            transform.position = Vector3.MoveTowards(transform.position, position, 0.02f);
            yield return null;
        }
    }
}
