/*
 * Rotates this object to the Euler angles in neweuler once the MainLine has started and its
 * start_audio time reaches waittime; Start stores the starting rotation in euler and queues the
 * component in DLAnimations.RotateRate.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
[System.Serializable]
[AddComponentMenu("DL Supporter/Animations/Basics/Time/Rotate/Rotateeuler", 3)]

public class All_Euler_Rotate : RotateRewinder
{
    public Space space = Space.World;
    public Vector3 neweuler;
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
            if (space == Space.World)
            {
               transform.DORotate(neweuler, needtime);
            }
            else
                transform.DOLocalRotate(neweuler, needtime);
            // Latching the flag keeps later frames past waittime from starting a second tween.
            IsCompleted = true;
        }
    }
}
