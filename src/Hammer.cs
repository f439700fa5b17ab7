/*
 * Moves the hammer to a tapped floor point and resolves the blow when it arrives. Move starts a
 * 0.1 second MoveTo coroutine only when none is running, and the collider stays off during travel.
 * On arrival the collider returns so Dingzi triggers can fire. A box cast at particleTransform
 * then picks between nail particles and a random wall sound with wall particles. ResetPosition
 * returns the hammer to where it stood at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Hammer : MonoBehaviour
{
    Coroutine moveCoroutine;
    public Animator animator;
    public BoxCollider boxCollider;
    //击中木墩的次数
    int count;
    public GameObject dingziParticlePrefab;
    public GameObject wallParticlePrefab;
    public Transform particleTransform;
    Vector3 originPosition;
    AudioSource source;
    public AudioClip[] clips;

    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
        originPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Move(Vector3 position)
    {
        // A tap during travel is dropped rather than queued, because moveCoroutine is cleared only
        // near the end of MoveTo.
        if (moveCoroutine == null)
        {
            count = 1;
            boxCollider.enabled = false;
            animator.SetBool("ReadyAttack", true);
            // The target keeps the hammer's current height and is offset 0.932 on z from the
            // tapped point.
            moveCoroutine = StartCoroutine(MoveTo(new Vector3(position.x, transform.position.y, position.z - 0.932f)));
        }
    }

    IEnumerator MoveTo(Vector3 targetPosition)
    {
        Vector3 currentPosition = transform.position;
        float passedTime = 0;
        while (passedTime < 0.1f)
        {
            transform.position = Vector3.Lerp(currentPosition, targetPosition, passedTime / 0.1f);
            yield return null;
            // Clamping caps passedTime at 0.1 so the loop ends, and the assignment after the loop
            // lands exactly on the target.
            passedTime = Mathf.Clamp(passedTime + Time.deltaTime, 0f, 0.1f);
        }
        transform.position = targetPosition;
        animator.SetBool("ReadyAttack", false);
        boxCollider.enabled = true;
        moveCoroutine = null;

        // With zero distance this acts as an overlap test at the strike point, and only the first
        // Ball-tagged hit counts.
        RaycastHit[] hits = Physics.BoxCastAll(particleTransform.position, new Vector3(0.07f, 0.4f, 0.06f), transform.up, Quaternion.identity, 0f);
        bool haveHitDingzi = false;
        for (int i = 0; i < hits.Length; i++)
        {
            if (hits[i].collider.gameObject.tag.Equals("Ball"))
            {
                haveHitDingzi = true;
                GameObject go = Instantiate(dingziParticlePrefab);
                go.transform.position = new Vector3(particleTransform.position.x, 0, particleTransform.position.z);
                Destroy(go, 1f);
                break;
            }
        }
        if (!haveHitDingzi)
        {
            source.clip = clips[Random.Range(0, clips.Length)];
            source.Play();
            GameObject go = Instantiate(wallParticlePrefab);
            go.transform.position = new Vector3(particleTransform.position.x, 0, particleTransform.position.z);
            Destroy(go, 1f);
        }
    }

    public void ResetPosition()
    {
        transform.position = originPosition;
    }
}
