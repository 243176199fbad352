/*
 * Holds shared rewind records for moves, rotations, scales, active toggles and material colors.
 * Each record pairs a target with a saved value and an IsCompleted flag. DLAnimations keeps one
 * static queue per kind, so every instance and every caller reads and writes the same queues.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;

namespace DancingLineAnimations
{

    #region Overall_Manager
    [Serializable]
    public class DLAnimations : MonoBehaviour
    {
        /// <summary>
        /// Unity does not serialize static fields, so these queues hold only runtime state and
        /// start empty each time the scripting domain loads.
        /// </summary>
        [HideInInspector]
        public static Queue<MoveRewinder>  MoveRate = new Queue<MoveRewinder>();
        [HideInInspector]
        public static Queue<RotateRewinder>  RotateRate = new Queue<RotateRewinder>();
        [HideInInspector]
        public static Queue<ScaleRewinder>  ScaleRate = new Queue<ScaleRewinder>();
        [HideInInspector]
        public static Queue<SetActiver>  SetActRate = new Queue<SetActiver>();
        [HideInInspector]
        public  static Queue<ColorReWinder> SetColorRate = new Queue<ColorReWinder>();
        [HideInInspector]       
        public static Queue<Diamond> Diamonds = new Queue<Diamond>();
        
    }

    #endregion

    #region Class_Tidy_Rewind

    /// <summary>
    /// Each record is a MonoBehaviour, so it can only exist as a component on a GameObject. Obj is
    /// the affected object and vector the Vector3 kept for it.
    /// </summary>
    [Serializable]
    public class MoveRewinder : MonoBehaviour
    {
        [HideInInspector]public GameObject Obj;
        [HideInInspector] public Vector3 vector;
        [HideInInspector]public bool IsCompleted;
        
    }
    
    /// <summary>
    /// Same shape as MoveRewinder, holding an euler Vector3 for Obj.
    /// </summary>
    [Serializable]
    public class RotateRewinder : MonoBehaviour
    {
        [HideInInspector]public GameObject Obj;
        [HideInInspector] public Vector3 euler;
        [HideInInspector]public bool IsCompleted;

    }
    
    /// <summary>
    /// Same shape as MoveRewinder, holding a scaler Vector3 for Obj.
    /// </summary>
    [Serializable]
    public class ScaleRewinder : MonoBehaviour
    {
        [HideInInspector]public GameObject Obj;
        [HideInInspector] public Vector3 scaler;
        [HideInInspector]public bool IsCompleted;
        
    }
    
    /// <summary>
    /// ActMode is the active state kept for Obj.
    /// </summary>
    [Serializable]
    public class SetActiver : MonoBehaviour
    {
        [HideInInspector]public GameObject Obj;
        [HideInInspector]public bool ActMode;
        [HideInInspector]public bool IsCompleted;
        
    }
    
    /// <summary>
    /// This record targets a Material rather than a GameObject, keeping the Color paired with it.
    /// </summary>
    [Serializable]
    public class ColorReWinder : MonoBehaviour
    {
        [HideInInspector]public Material Mat;
        [HideInInspector]public Color Color;
        [HideInInspector]public bool IsCompleted;
        
    }

    #endregion
}
