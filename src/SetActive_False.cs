/*
 * Deactivates this object once start_audio time on the MainLine reaches waittime, after Start has
 * saved activeSelf in ActMode and queued the component in DLAnimations.SetActRate.
 */
using DancingLineAnimations;
using UnityEngine;
[AddComponentMenu("DL Supporter/Animations/Basics/Time/SetActive/False", 1)]

public class SetActive_False : SetActiver
{
    public float waittime;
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
            gameObject.SetActive(false);
        }
    }
}
