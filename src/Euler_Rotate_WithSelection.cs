/*
 * Rotates this object toward neweuler on only the axes flagged X, Y and Z, once start_audio time
 * on the MainLine reaches waittime. Start builds the whole target aimeuler up front, so Update
 * only launches one tween in the chosen space.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
[System.Serializable]
[AddComponentMenu("DL Supporter/Animations/Basics/Time/Rotate/RotateEulerWithSelection", 4)]

public class Euler_Rotate_WithSelection : RotateRewinder
{
    public Space space = Space.World;
    public Vector3 neweuler;
    public float waittime;
    public float needtime;
    MainLine line;
    public bool X = true;
    public bool Y;
    public bool Z = true;
    /// <summary>
    /// Unselected axes keep the angles they had at Start, not those at fire time.
    /// </summary>
    Vector3 aimeuler;
    void Start()
    {
        line = FindObjectOfType<MainLine>();
        Obj = gameObject;
        euler = transform.eulerAngles;
        DLAnimations.RotateRate.Enqueue(this);
        // Axes not set keep their angles in the space the tween turns in.
        Vector3 now = space == Space.World ? transform.eulerAngles : transform.localEulerAngles;
        // Example: neweuler (90,45,0) with the default flags X and Z set, and angles (0,30,10) at
        // Start, gives aimeuler (90,30,0).
        if (X)
            aimeuler.x = neweuler.x;
        else aimeuler.x = now.x;
        if (Y)
            aimeuler.y = neweuler.y;
        else aimeuler.y = now.y;
        if (Z)
            aimeuler.z = neweuler.z;
        else aimeuler.z = now.z;
    }
    void Update()
    {
        if (line.start && line.start_audio.time >= waittime && IsCompleted == false)
        {
            if (space == Space.World)
            {
               transform.DORotate(aimeuler, needtime);
            }
            else
            {
                transform.DOLocalRotate(aimeuler, needtime);
            }
            IsCompleted = true;
        }
    }
}
