/*
 * Builds a 16 by 9 grid of TapMusicItem cells, where column j of every row plays clips[j], and
 * runs a looping 16-step sequencer: every 0.2 s it moves the indicator animation to the next step
 * and plays each white cell in it. Pressing on the grid gives every cell one toggle, spent when
 * the pointer enters the cell. An analytics page is opened in Start and closed on destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Grid : MonoBehaviour, IPointerDownHandler {
    int[,] s = new int[,]
        {
            {1, 2, 3 },
            {1, 1, 1 },
            {1, 3, 3 },
            {4, 4, 4 }
        };
    /// <summary>
    /// First index is the step (0 to 15), second the sound (0 to 8).
    /// </summary>
    public TapMusicItem[,] items = new TapMusicItem[16,9];
    public AudioClip[] clips;
    public GameObject TapMusicItemPrefab;

    public Animator idecator;

    public void OnPointerDown(PointerEventData eventData) {
        foreach (TapMusicItem item in items)
        {
            item.changeCount = 1;
        }
    }
    // Use this for initialization
    void Awake () {
        
        
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    TapMusicItem item = Instantiate(TapMusicItemPrefab,transform).GetComponent<TapMusicItem>();
                    item.clip = clips[j];
                    items[i, j] = item;
                }

            }

        
        StartCoroutine(Check());
    }

    private void Start()
    {
        Umeng.Analytics.PageBegin("打击垫");

    }

    // Update is called once per frame
    void Update () {
		
	}

    IEnumerator Check()
    {
        int index = 0;
        while (true)
        {
            if (index<15)
            {
                // The index advances first, then the indicator is placed at it and that step's
                // cells are played; from 15 it wraps to 0.
                index++;
            }
            else
            {
                index = 0;
            }
            // Normalized time index/15 places the indicator: step 15 gives 1, step 3 gives 0.2.
            idecator.Play("IdicatorMove",0,index / 15f);
            for (int j = 0; j < 9; j++)
            {
                if (items[index, j].IsWhite)
                {
                    items[index, j].PlaySound();
                }
                
            }
           
            yield return new WaitForSeconds(0.2f);
        }
    }

    private void OnDestroy()
    {
        StopAllCoroutines();
        Umeng.Analytics.PageEnd("打击垫");
    }
}
