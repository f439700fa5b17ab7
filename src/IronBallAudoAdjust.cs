/*
 * At start, moves a boundary object to just outside one screen edge so the walls fit the screen
 * size; adjustComplete turns true once it is placed.
 */
using UnityEngine;

public class IronBallAudoAdjust : MonoBehaviour
{
    /// <summary>
    /// Top上面空境，Left左面空境，Right右面空境，Bottom底部空境
    /// </summary>
    public enum AdjustType
    {
        Top,
        Left,
        Right,
        Bottom
    }

    public AdjustType adjustType;
    [HideInInspector] public bool adjustComplete = false;
    void Start()
    {
        Vector3 v;
        switch(adjustType)
        {
            case AdjustType.Top:
                // Screen corners are converted to world space, and each wall sits 0.5 units beyond
                // its edge, e.g. the top wall at the top edge's world y plus 0.5.
                v = Camera.main.ScreenToWorldPoint(new Vector2(0, Screen.height));
                transform.position = new Vector3(transform.position.x, v.y + 0.5f, transform.position.z);
                break;
            case AdjustType.Left:
                v = Camera.main.ScreenToWorldPoint(new Vector2(0, 0));
                transform.position = new Vector3(v.x - 0.5f, transform.position.y, transform.position.z);
                break;
            case AdjustType.Right:
                v = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0));
                transform.position = new Vector3(v.x + 0.5f, transform.position.y, transform.position.z);
                break;
            case AdjustType.Bottom:
                v = Camera.main.ScreenToWorldPoint(new Vector2(0, 0));
                transform.position = new Vector3(transform.position.x, v.y - 0.5f, transform.position.z);
                break;
        }
        adjustComplete = true;
    }

    void Update()
    {
        
    }
}
