/*
 * Scales this object on Z to newscalez once start_audio time on the MainLine reaches waittime,
 * keeping X and Y as read at fire time. Start stores localScale in scaler and queues the component
 * in DLAnimations.ScaleRate.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
[AddComponentMenu("DL Supporter/Animations/Basics/Time/Scaler/ScaleZScaler", 2)]

public class Z_Scale_Scaler : ScaleRewinder
{
    public Space space = Space.World;
    public float newscalez;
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
        if (line.start &&line.start_audio.time>=waittime&& IsCompleted == false)
        {
            // Example: localScale (1,2,3) with newscalez 4 gives (1,2,4); both branches tween
            // localScale.
            if (space == Space.World)
                transform.DOScale(new Vector3(transform.localScale.x, transform.localScale.y, newscalez), needtime);
            else
                DOTween.To(() => { return transform.localScale; }, (x) => { transform.localScale = x; }, new Vector3(transform.localScale.x, transform.localScale.y, newscalez), needtime).SetTarget(transform);
            IsCompleted = true;
        }

    }
}
