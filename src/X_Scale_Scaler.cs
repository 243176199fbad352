/*
 * Scales this object on X to newscalex once start_audio time on the MainLine reaches waittime,
 * keeping Y and Z as read at fire time. Start stores localScale in scaler and queues the component
 * in DLAnimations.ScaleRate.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
[AddComponentMenu("DL Supporter/Animations/Basics/Time/Scaler/ScaleXScaler", 0)]

public class X_Scale_Scaler : ScaleRewinder
{
    public Space space = Space.World;
    public float newscalex;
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
            // Example: localScale (1,2,3) with newscalex 4 gives (4,2,3); both branches tween
            // localScale.
            if (space == Space.World)
                transform.DOScale(new Vector3(newscalex, transform.localScale.y, transform.localScale.z), needtime);
            else
                DOTween.To(() => { return transform.localScale; }, (x) => { transform.localScale = x; }, new Vector3(newscalex, transform.localScale.y, transform.localScale.z), needtime).SetTarget(transform);
            IsCompleted = true;
        }
    }
}
