/*
 * Scales this object to newscale once start_audio time on the MainLine reaches waittime; Start
 * stores the starting localScale in scaler and queues the component in DLAnimations.ScaleRate.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
[System.Serializable]
[AddComponentMenu("DL Supporter/Animations/Basics/Time/Scaler/AllScalerScale", 3)]

public class ScalerScale : ScaleRewinder
{
    public Space space = Space.World;
    public Vector3 newscale;
    public float waittime;
    public float needtime;
    MainLine line;
    void Start()
    {
        line = FindObjectOfType<MainLine>();
        Obj = gameObject;
        scaler = transform.localScale;
        DLAnimations.ScaleRate.Enqueue(this);
    }
    void Update()
    {
        if (line.start && line.start_audio.time >= waittime && IsCompleted == false)
        {
            // Both branches animate localScale: DOScale does so directly, and the other branch
            // builds a generic tween tagged with the transform as its target.
            if (space == Space.World)
            {
                transform.DOScale(newscale, needtime);
            }
            else
                DOTween.To(() => { return transform.localScale; }, (x) => { transform.localScale = x; }, newscale, needtime).SetTarget(transform);
            IsCompleted = true;
        }

    }
}
