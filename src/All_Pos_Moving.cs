/*
 * Moves this object to newpos once the MainLine has started and its start_audio time reaches
 * waittime; Start records the world position in vector and queues the component in
 * DLAnimations.MoveRate.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
[AddComponentMenu("DL Supporter/Animations/Basics/Time/Move/MovingPos", 4)]
public class All_Pos_Moving : MoveRewinder
{
    public Space space = Space.World;
    public Vector3 newpos;
    public float waittime;
    public float needtime;
    MainLine line;
    void Start()
    {
        line  = FindObjectOfType<MainLine>();
        Obj = gameObject;
        vector = transform.position;
        DLAnimations.MoveRate.Enqueue(this);
    }
    void Update()
    {
        if (line.start&&line.start_audio.time>=waittime&&IsCompleted==false)
        {
            IsCompleted = true;
            // World uses DOMove on position; any other Space uses DOLocalMove, so newpos is then
            // read relative to the parent.
            if (space == Space.World)
            {
             transform.DOMove(newpos, needtime);
            }
            else
                transform.DOLocalMove(newpos, needtime);
        }
    }
}
