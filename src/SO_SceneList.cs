/*
 * ScriptableObject asset for one game scene: the scene name to load, the list icon and title, and
 * whether the game is free or needs a rewarded ad.
 */
using UnityEngine;

[CreateAssetMenu(fileName ="SO_SceneList",menuName ="创建场景SO")]
public class SO_SceneList : ScriptableObject
{
    

    public string sceneName;
    public Sprite img;

    public string gameName;

    //需要激励广告才能玩的游戏，看完广告后计1，之后每次点击加1，超过2则需再看广告
    public int MotivateAdsCount;

    public enum GameSceneType { normal, needMotivation }
    public GameSceneType gameSceneType;

    [ContextMenu("重置值")]
    public void ResetValues()
    {
        MotivateAdsCount = 0;
    }
}
