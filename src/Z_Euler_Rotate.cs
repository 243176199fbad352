/*
 * Rotates this object so its Z Euler angle becomes neweulerz once start_audio time on the MainLine
 * reaches waittime, leaving X and Y as they are. Start records the rotation in euler and queues
 * the component in DLAnimations.RotateRate.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
[System.Serializable]
[AddComponentMenu("DL Supporter/Animations/Basics/Time/Rotate/RotateZeuler", 2)]

public class Z_Euler_Rotate : RotateRewinder
{
    public Space space = Space.World;
    public float neweulerz;
    public float waittime;
    public float needtime;
    MainLine line;
    void Start()
    {
        line = FindObjectOfType<MainLine>();
        Obj = gameObject;
        euler = transform.eulerAngles;
        DLAnimations.RotateRate.Enqueue(this);
    }
    void Update()
    {
        if (line.start && line.start_audio.time >= waittime && IsCompleted == false)
        {
            // Example: angles (10,20,30) with neweulerz 90 give a target of (10,20,90), tweened
            // over needtime.
            if (space == Space.World)
            {
                // X and Y are read at fire time, in the space the tween turns in.
                transform.DORotate(new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, neweulerz), needtime);
            }
            else
                transform.DOLocalRotate(new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, neweulerz), needtime);
            IsCompleted = true;
        }
    }
}
