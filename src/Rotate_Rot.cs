/*
 * Rotates this object by AddEuler over needtime seconds, once per run, when the music reaches the
 * recorded time of click number click within 0.05 s. Start first turns it back by AddEuler and
 * registers that pose for AnimationRewind.
 */
using UnityEngine;
using DancingLineAnimations;
using DG.Tweening;

[AddComponentMenu("DL Supporter/Animations/Tap/RotateRot", 1)]
public class Rotate_Rot : RotateRewinder
{
    public Vector3 AddEuler = new Vector3(0, 90, 0);
    public float needtime;

    MainLine line;
    
    public int click;

    void Start()
    {
        // Example: placed at y 90 with the default AddEuler, it starts at 0, rewinds to 0 and
        // tweens to 90.
        transform.eulerAngles -= AddEuler;
        line = FindObjectOfType<MainLine>();
        euler = transform.eulerAngles;
        Obj = gameObject;
        DLAnimations.RotateRate.Enqueue(this);
    }

    void Update()
    {
        if (line.start)
        {
            if (Mathf.Abs(line.start_audio.time - PlayerPrefs.GetFloat("ClickRecord." + MenuSettings.NowLevelId + ":" + click)) <= 0.05f && !IsCompleted)
            {
                transform.DORotate(transform.eulerAngles + AddEuler, needtime);
                IsCompleted = true;
            }
        }
    }
}
