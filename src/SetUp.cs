/*
 * Inspector-editable tuning values: sensitivity, maximum turn and tilt speeds, and a position
 * rate.
 */
using UnityEngine;
[System.Serializable]
public class SetUp  {
    [Tooltip("敏感度")]
    public float sensitivity = 15.0f;
    [Tooltip("最大水平移动速度")]
    public float maxturnSpeed = 35.0f;
    [Tooltip("最大垂直傾斜角移动速度")]
    public float maxTilt = 35.0f;
    [Tooltip("位移加成速率")]
    public float posRate = 1.5f;
}
