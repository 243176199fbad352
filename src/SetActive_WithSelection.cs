/*
 * Sets this object's active state to SetAct once start_audio time on the MainLine reaches
 * waittime, after Start has saved activeSelf in ActMode and queued the component in
 * DLAnimations.SetActRate.
 */
using DancingLineAnimations;
using UnityEngine;
[AddComponentMenu("DL Supporter/Animations/Basics/Time/SetActive/WithSelection", 2)]
public class SetActive_WithSelection : SetActiver
{
    public float waittime;
    public bool SetAct;
    MainLine line;
    void Start()
    {
        Obj = gameObject;
        ActMode = gameObject.activeSelf;
        line = FindObjectOfType<MainLine>();
        DLAnimations.SetActRate.Enqueue(this);
    }
    void Update()
    {
        if (line.start && line.start_audio.time >= waittime && IsCompleted == false)
        {
            IsCompleted = true;
            gameObject.SetActive(SetAct);
        }
    }
}
