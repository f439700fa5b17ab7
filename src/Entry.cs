/*
 * Draws three immediate-mode GUI buttons and, when one is clicked, loads the matching scene by
 * name through Application.LoadLevel.
 */
using UnityEngine;

/// <summary>
/// 入口场景，供跳转到其他功能进行展示
/// </summary>
public class Entry : MonoBehaviour
{
    void OnGUI()
    {
        if (GUI.Button(new Rect(150, 100, 500, 100), "AnalyticsEntry"))
        {
            Application.LoadLevel("AnalyticsEntry");
        }
        if (GUI.Button(new Rect(150, 300, 500, 100), "Push"))
        {
            Application.LoadLevel("PushDemo");
        }
        if (GUI.Button(new Rect(150, 500, 500, 100), "Social"))
        {
            Application.LoadLevel("SocialDemo");
        }
    }
}
