/*
 * Serializable inspector settings for one road piece: the prefab to build, its width, an REA angle
 * limited to 0 to 180, a point flag, and Offest and Tiling vectors defaulting to zero and one.
 */
using UnityEngine;

[System.Serializable]
public class BasicRoad
{
    [Tooltip("The Road Prefab That You Want To Build")]
    public GameObject Road;

    [Tooltip("The Width Of Road")]
    public float width;

    [Space(15)]
    [Tooltip("When Road Has Been Builded,It Can be Rotated By REA(Add,Only y Axis)")]
    [Range(0, 180)]
    public float REA;

    [Tooltip("Do You Want To Make A Point Road?")]
    public bool IsPoint;

    [Space(15)]
    [Tooltip("When Road Has Been Builded,It Can Move With Offest(Add)")]
    public Vector3 Offest=Vector3.zero;

    [Tooltip("When Road Has Been Builded,It Can be Scaled By Tiling(Add)")]
    public Vector3 Tiling=Vector3.one;

}
