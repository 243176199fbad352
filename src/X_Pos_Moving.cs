/*
 * Moves this object along X to newposx once start_audio time on the MainLine reaches waittime, in
 * world or parent-local space as space selects. Start records the world position and queues the
 * component in DLAnimations.MoveRate.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
[AddComponentMenu("DL Supporter/Animations/Basics/Time/Move/MovingXPos", 1)]

public class X_Pos_Moving : MoveRewinder
{
    public Space space = Space.World;
    public float newposx;
    public float waittime;
    public float needtime;
    MainLine line;
    void Start()
    {
        line = FindObjectOfType<MainLine>();
       
        vector = transform.position;
        Obj = gameObject;
        DLAnimations.MoveRate.Enqueue(this);
    }
    void Update()
    {
        if (line.start && line.start_audio.time >= waittime && IsCompleted == false)
        {
            if (space == Space.World)
                transform.DOMoveX(newposx, needtime);
            else
                transform.DOLocalMoveX(newposx, needtime);
            // Latching the flag means only one tween starts.
            IsCompleted = true;
        }
    }
}
