/*
 * Rotates this object so its Y Euler angle becomes neweulery once start_audio time on the MainLine
 * reaches waittime, leaving X and Z as they are. Start records the rotation in euler and queues
 * the component in DLAnimations.RotateRate.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
[System.Serializable]
[AddComponentMenu("DL Supporter/Animations/Basics/Time/Rotate/RotateYeuler", 1)]

public class Y_Euler_Rotate : RotateRewinder
{
    public Space space = Space.World;
    public float neweulery;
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
            // Example: angles (10,20,30) with neweulery 90 give a target of (10,90,30), tweened
            // over needtime.
            if (space == Space.World)
            {
                // X and Z are read at fire time, in the space the tween turns in.
                transform.DORotate(new Vector3(transform.eulerAngles.x, neweulery, transform.eulerAngles.z), needtime);
            }
            else
                transform.DOLocalRotate(new Vector3(transform.localEulerAngles.x, neweulery, transform.localEulerAngles.z), needtime);
            IsCompleted = true;
        }
    }
}
