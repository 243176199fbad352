/*
 * Moves this object to newpos on only the flagged axes once start_audio time on the MainLine
 * reaches waittime. Each flagged axis gets its own single-axis tween, all started on the same
 * frame with the same needtime.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;

[AddComponentMenu("DL Supporter/Animations/Basics/Time/Move/MovingPosWithSelection", 5)]
public class Pos_Moving_With_Selection : MoveRewinder
{
    public Space space = Space.World;
    public Vector3 newpos;
    public float waittime;
    public float needtime;
    MainLine line;
    public bool X = true;
    public bool Y = false;
    public bool Z = true;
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
            // Unflagged axes get no tween; for example, newpos (5,9,2) with the default flags,
            // starting from (0,1,0), ends at (5,1,2) unless something else moves Y.
            if (space == Space.World)
            {
                  //"移动X轴"
              if(X)
                {
                    transform.DOMoveX(newpos.x, needtime);
                }
              if(Y)
                {
                    transform.DOMoveY(newpos.y, needtime);
                }
            if (Z)
                {
                 transform.DOMoveZ(newpos.z, needtime);
                }
            }
            else
            {
                //"移动X轴"
                if (X)
                {
                    transform.DOLocalMoveX(newpos.x, needtime);
                }
                if (Y)
                {
                    transform.DOLocalMoveY(newpos.y, needtime);
                }
                if (Z)
                {
                    transform.DOLocalMoveZ(newpos.z, needtime);
                }
            }
            IsCompleted = true;
        }
    }
}
