/*
 * Scales this object toward newscale on only the axes flagged X, Y and Z, once start_audio time on
 * the MainLine reaches waittime. Start builds the whole target aimscale, so Update launches one
 * DOScale over needtime.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("DL Supporter/Animations/Basics/Time/Scaler/ScalerScaleWithSelection", 4)]
public class Scaler_Scale_With_Selection : ScaleRewinder
{
    public Space space = Space.World;
    public Vector3 newscale;
    public float waittime;
    public float needtime;
    MainLine line;
    public bool X = true;
    public bool Y = false;
    public bool Z = true;
    /// <summary>
    /// Unflagged axes keep their localScale from Start; for example, newscale (2,5,2) with the
    /// default flags, starting from (1,1,1), gives (2,1,2).
    /// </summary>
    Vector3 aimscale;
    void Start()
    {
        line = FindObjectOfType<MainLine>();
        Obj = gameObject;
        scaler = transform.localScale;
        DLAnimations.ScaleRate.Enqueue(this);
        if (X)
            aimscale.x = newscale.x;
        else aimscale.x = transform.localScale.x;
        if (Y)
            aimscale.y = newscale.y;
        else aimscale.y = transform.localScale.y;
        if (Z)
            aimscale.z = newscale.z;
        else aimscale.z = transform.localScale.z;
    }
    void Update()
    {
        if (line.start && line.start_audio.time >= waittime && IsCompleted == false)
        {
            if (space == Space.World)
            {
               transform.DOScale(aimscale, needtime);
            }
            else
            {
                transform.DOScale(aimscale, needtime);
            }
            // Latching the flag means the tween starts on one frame only.
            IsCompleted = true;
        }
    }
}
