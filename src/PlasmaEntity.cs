using UnityEngine;

/// <summary>
/// 移動経路制御にひつような情報の集合体
/// </summary>
public struct PlasmaEntity {
    /// <summary>
    /// この移動経路に沿って動かしたいオブジェクト
    /// </summary>
    public GameObject targetObject;
    /// <summary>
    /// 経由地点
    /// </summary>
    public Vector2 viaPosition;
    /// <summary>
    /// PLASMA_PATH_DATAのindex
    /// </summary>
    public int ListIndex;
}
