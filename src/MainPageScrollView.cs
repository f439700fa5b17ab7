/*
 * Snaps a horizontal ScrollRect of pages to the nearest page after each drag. Init rebuilds the
 * pages through GameScenesContent and records the page count. OnEndDrag picks the target
 * normalized position, and SmoothScrollTo eases there over 0.25 seconds. OnBeginDrag cancels any
 * running ease so it does not fight the user's drag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MainPageScrollView : MonoBehaviour, IEndDragHandler, IBeginDragHandler
{
    public ScrollRect scrollRect;

    public GameScenesContent gameScenesContent;
    private int childCount;

    // Start is called before the first frame update
    void Start()
    {
      

        Init();
    }



    // Update is called once per frame
    void Update()
    {
        
    }



    public void Init()
    {


        // Pages that Init destroys are removed only at frame end, so they are counted before Init
        // and taken off the count after it.
        int oldPageCount = scrollRect.content.childCount;
        gameScenesContent.Init();


        childCount = scrollRect.content.childCount - oldPageCount;
    }

    /// <summary>
    /// ScrollRect总长度的百分比
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        // With one page or none, no snap is started.
        if (childCount > 1)//两个页面以上才可组成可供滑动的ScrollRect
        {
            float aimNormalizedPosition = 0;//目标normalized，最终的normalized只可能为 0f \ 1/(childCount-1)  \ 2/(childCount-1) ...1
            float currentNormalizedPosition = scrollRect.horizontalNormalizedPosition;

            // Pages sit at multiples of pageStep: 3 pages give a step of 0.5, with pages at 0, 0.5
            // and 1.
            float pageStep = 1f / (childCount - 1);

            // Elastic overscroll can leave the position outside 0 to 1, which snaps to the nearer
            // end.
            if (currentNormalizedPosition < 0)
            {
                aimNormalizedPosition = 0f;
            }
            else if (currentNormalizedPosition > 1)
            {
                aimNormalizedPosition = 1f;
            }
            else
            {
                for (int i = 0; i < (childCount - 1); i++)
                {
                    if (currentNormalizedPosition > (pageStep * i)
                        && currentNormalizedPosition < (pageStep * (i + 1)))
                    {
                        // Positions up to the midpoint go back and positions past it go forward:
                        // with step 0.5, 0.2 snaps to 0 and 0.3, being above 0.25, snaps to 0.5.
                        if (currentNormalizedPosition <= (pageStep * i + pageStep / 2))
                        {
                            aimNormalizedPosition = pageStep * i;
                        }
                        else
                        {
                            aimNormalizedPosition = pageStep * (i + 1);
                        }
                    }
                    else if (currentNormalizedPosition == (pageStep * i))
                    {
                        aimNormalizedPosition = pageStep * i;
                    }
                    else if (currentNormalizedPosition == (pageStep * (i + 1)))
                    {
                        aimNormalizedPosition = pageStep * (i + 1);
                    }
                }
            }


            StartCoroutine(SmoothScrollTo(aimNormalizedPosition));
        }
    }



    IEnumerator SmoothScrollTo(float normalizedHorizontalPosition)
    {

        float passedTime = 0;
        float currentHorizontalNormalizedPosition = scrollRect.horizontalNormalizedPosition;

        if (currentHorizontalNormalizedPosition != normalizedHorizontalPosition)
        {
            // The start position is captured once, so the lerp is linear over 0.25 seconds; the
            // final assignment sets the exact target because the loop can stop short of t = 1.
            while (passedTime <= 0.25f)
            {
                scrollRect.horizontalNormalizedPosition = Mathf.Lerp(currentHorizontalNormalizedPosition, normalizedHorizontalPosition, passedTime / 0.25f);

                yield return null;

                passedTime += Time.deltaTime;
            }

            scrollRect.horizontalNormalizedPosition = normalizedHorizontalPosition;
        }
        else
        {
            yield return null;
        }
    }



    public void OnBeginDrag(PointerEventData eventData)
    {
        // Stops any snap still running so the drag starts from wherever the user grabs.
        StopAllCoroutines();
    }
}
