/*
 * Plays the knife's slash animation and sounds. Slash restarts the KnifeSlash animation from its
 * first frame only while canSlash is set, then clears the flag so repeated swipes are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Knife : MonoBehaviour
{
    private bool canSlash = true;//如果can，就可以slash
    public AudioSource sliceDesk;
    public AudioSource sliceStart;
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Slash()
    {
        if (canSlash)
        {
            animator.Play("KnifeSlash",0,0);
            canSlash = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
    }

    public void PlayStartSliceSound()
    {
        sliceStart.Play();
    }

    public void PlaySliceDeskSound()
    {
        sliceDesk.Play();
    }

    /// <summary>
    /// Waits one second, spawns a new pencil stack, then allows slashing again.
    /// </summary>
    private IEnumerator SlashEnd()
    {
        yield return new WaitForSeconds(1);
        PencilSpawner.instance.Spawn();
        canSlash = true;
    }
}
