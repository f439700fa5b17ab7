/*
 * Keeps coin sizes dropped into the bank as a stack and returns the most recent one when the bank
 * is clicked. SaveMoney pushes a size. OnMouseDown pops it, spawns the matching prefab at a fixed
 * point, launches it with a randomised velocity change and triggers the Jump animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class PiggyBank : MonoBehaviour
{
    public Animator animator;
    public List<SaveMoneyCoin.SaveMoneySize> icons = new List<SaveMoneyCoin.SaveMoneySize>();

    public GameObject smallPrefab;
    public GameObject middlePrfab;
    public GameObject largetPrefab;

    // Start is called before the first frame update
    void Start()
    {
        Umeng.Analytics.PageBegin("储钱罐");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SaveMoney(SaveMoneyCoin.SaveMoneySize size)
    {
        icons.Add(size);
    }

    void OnMouseDown()
    {
        // Clicks on an empty bank do nothing.
        if (icons.Count != 0)
        {
            var size = icons[icons.Count - 1];
            GameObject go;
            switch (size)
            {
                case SaveMoneyCoin.SaveMoneySize.Small:
                    go = Instantiate<GameObject>(smallPrefab);
                    break;
                case SaveMoneyCoin.SaveMoneySize.Middle:
                    go = Instantiate<GameObject>(middlePrfab);
                    break;
                case SaveMoneyCoin.SaveMoneySize.Large:
                    go = Instantiate<GameObject>(largetPrefab);
                    break;
                default:
                    // Any unlisted size falls back to the small coin.
                    go = Instantiate<GameObject>(smallPrefab);
                    break;
            }
            go.transform.position = new Vector3(0.012f, 0.7989f, -0.237f);
            go.transform.rotation = Quaternion.Euler(90, 0, 0);
            Rigidbody rigidbody = go.GetComponent<Rigidbody>();
            var collider = go.GetComponent<MeshCollider>();
            // VelocityChange ignores mass, so every coin leaves at 3.5 upward, with x between
            // -0.25 and 0.25 and z between -0.5 and -0.7.
            rigidbody.AddForce(new Vector3(Random.Range(-0.25f, 0.25f), 3.5f, Random.Range(-0.5f, -0.7f)), ForceMode.VelocityChange);
            animator.SetTrigger("Jump");

            icons.RemoveAt(icons.Count - 1);
        }
    }

    void OnDestroy()
    {
        Umeng.Analytics.PageEnd("储钱罐");
    }
}
