/*
 * Offsets this object by -Addpos at Start, then tweens it back by Addpos over needtime once the
 * PlayerPrefs int keyed by "EventBool:" plus Advice reads 1.
 */
using UnityEngine;
using DancingLineAnimations;
using DG.Tweening;
[AddComponentMenu("DL Supporter/Animations/Event/MovingPos", 0)]
public class EventMovingPos : MoveRewinder
{
    public string Advice;
    public Vector3 Addpos;
    public float needtime;

    private void Start()
    {
        // The offset is in world space, as the later DOMove is.
        transform.Translate(-Addpos, Space.World);
        Obj = gameObject;
        vector = transform.position;
    }
    void Update()
    {
        // A missing key reads as 0, so nothing moves until 1 is stored under it.
        if (PlayerPrefs.GetInt("EventBool:" + Advice) == 1 && IsCompleted == false)
        {
            transform.DOMove(transform.position + Addpos, needtime);
            IsCompleted = true;
        }
    }
}
