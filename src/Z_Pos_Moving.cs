/*
 * Moves this object along Z to newposz once start_audio time on the MainLine reaches waittime, in
 * world or parent-local space as space selects. Start records the world position and queues the
 * component in DLAnimations.MoveRate.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
[AddComponentMenu("DL Supporter/Animations/Basics/Time/Move/MovingZPos", 3)]

public class Z_Pos_Moving : MoveRewinder
{
    public Space space = Space.World;
    public float newposz;
    public float waittime;
    public float needtime;
    MainLine line;
    void Start()
    {
        line = FindObjectOfType<MainLine>();
        Obj = gameObject;
        vector = transform.position;
        DLAnimations.MoveRate.Enqueue(this);
    }
    void Update()
    {
        if (line.start && line.start_audio.time >= waittime && IsCompleted == false)
        {
            if (space == Space.World)
                transform.DOMoveZ(newposz, needtime);
            else
                transform.DOLocalMoveZ(newposz, needtime);
            // Latching the flag means only one tween starts.
            IsCompleted = true;
         }

    }
}
