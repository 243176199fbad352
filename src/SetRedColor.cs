/*
 * Tweens the red channel of this renderer's material colour to newRed over needtime once
 * start_audio time reaches waittime. Start saves the material and its colour in Mat and Color; the
 * restore on quit runs only if StartRewind, off by default here, is set.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
[AddComponentMenu("DL Supporter/Animations/Basics/Time/SetColor/Connected/Red", 0)]

public class SetRedColor : ColorReWinder
{
    public float newRed;
    public float waittime;
    public float needtime;
    MainLine line;
    public bool StartRewind;
    Material mat;
    void Start()
    {
        line = FindObjectOfType<MainLine>();
        mat = GetComponent<MeshRenderer>().material;
        Mat = mat;
        Color = mat.color;
        DLAnimations.SetColorRate.Enqueue(this);
    }
    void Update()
    {
       
        if (line.start && line.start_audio.time >= waittime && IsCompleted == false)
        {
            // Green, blue and alpha are read at fire time; for example, (1,0.2,0.8,1) with newRed
            // 0.5 targets (0.5,0.2,0.8,1).
            DOTween.To(() => { return mat.color; }, (x) => { mat.color = x; }, new Color(newRed, mat.color.g, mat.color.b, mat.color.a), needtime).SetTarget(this);
            IsCompleted = true;
        }
    }
    private void OnApplicationQuit()
    {
        if (StartRewind)
        {
            mat.color = Color;
        }
    }
}
