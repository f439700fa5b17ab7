/*
 * At start, assigns the sprites to the item images in random order, and it brackets the scene with
 * analytics page timing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HuaRongDaoGrid : MonoBehaviour
{
    public List<Sprite> sprites;
    public HuarongItem[] items;
    Sprite[] shuffledSprites;
    void Start()
    {
        //随机图片，确保所有图片最终都会被随机到，不会有遗漏
        shuffledSprites = new Sprite[sprites.Count];
        // Each pass draws a random entry and removes it, so each sprite is used at most once;
        // afterwards the sprites list is empty, and items must not outnumber the sprites.
        for (int i = 0; i < shuffledSprites.Length; i++)
        {
            int index = Random.Range(0, sprites.Count);
            shuffledSprites[i] = sprites[index];
            sprites.RemoveAt(index);
        }
        for (int i = 0; i < shuffledSprites.Length; i++)
        {
            Debug.Log(shuffledSprites[i].name);
        }
        for (int i = 0; i < items.Length; i++)
        {
            items[i].img.sprite = shuffledSprites[i];
        }
        Umeng.Analytics.PageBegin("华容道");
    }

    void Update()
    {
        
    }
    private void OnDestroy()
    {
        Umeng.Analytics.PageEnd("华容道");
    }
}
