/*
 * Grows this object by AddScale over needtime seconds, once per run, when the music reaches the
 * recorded time of click number click within 0.05 s. Start first shrinks it by AddScale and
 * registers that scale for AnimationRewind.
 */
using UnityEngine;
using DancingLineAnimations;
using DG.Tweening;

[AddComponentMenu("DL Supporter/Animations/Tap/ScalerScale",2)]
public class Scaler_Scale : ScaleRewinder
{
    public Vector3 AddScale = new Vector3(2, 2, 2);
    public float needtime;

    MainLine line;
    
    public int click;

    void Start()
    {
        // Example: placed at (3, 3, 3) with the default AddScale, it starts at (1, 1, 1) and
        // tweens back to (3, 3, 3).
        transform.localScale -= AddScale;
        line = FindObjectOfType<MainLine>();
        Obj = gameObject;
        scaler = transform.localScale;
        DLAnimations.ScaleRate.Enqueue(this);
    }

    void Update()
    {
        if (line.start )
        {
            if (Mathf.Abs(line.start_audio.time - PlayerPrefs.GetFloat("ClickRecord." + MenuSettings.NowLevelId + ":" + click)) <= 0.05f && !IsCompleted)
            {
                transform.DOScale(transform.localScale + AddScale, needtime);
                IsCompleted = true;
            }
        }
    }
}
