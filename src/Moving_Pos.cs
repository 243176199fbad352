/*
 * Starts this object offset by -AddVector and tweens it back by AddVector when start_audio time
 * comes within 0.05 of the tap time recorded for click in the current level.
 */
using UnityEngine;
using DancingLineAnimations;
using DG.Tweening;
[AddComponentMenu("DL Supporter/Animations/Tap/MovingPos", 0)]
public class Moving_Pos : MoveRewinder
{
    public Vector3 AddVector=new Vector3(0,3,0);
    public float needtime;
    public int click;
    MainLine line;
    private void Start()
    {   
        transform.Translate(-AddVector, Space.World);
        line = FindObjectOfType<MainLine>();
        vector = transform.position;
        Obj = gameObject;
        DLAnimations.MoveRate.Enqueue(this);
        
    }
    void Update()
    {
        // A record of 12.3 fires for audio times 12.25 to 12.35, so a frame must fall inside that
        // window.
        if (line.start && Mathf.Abs(line.start_audio.time-PlayerPrefs.GetFloat("ClickRecord." + MenuSettings.NowLevelId + ":" + click))<=0.05 && IsCompleted == false)
        {
            transform.DOMove(transform.position+AddVector, needtime);
            IsCompleted = true;
        }
    }
}
