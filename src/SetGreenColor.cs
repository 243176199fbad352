/*
 * Tweens the green channel of this renderer's material colour to newGreen over needtime once
 * start_audio time reaches waittime. Start saves the material and its colour in Mat and Color, and
 * that colour is put back on quit when StartRewind is set.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
[AddComponentMenu("DL Supporter/Animations/Basics/Time/SetColor/Connected/Green", 1)]

public class SetGreenColor : ColorReWinder
{
    public float newGreen;
    public float waittime;
    public float needtime;
    MainLine line;
    public bool StartRewind = true;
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
            // Red, blue and alpha are read at fire time; for example, (1,0.2,0.8,1) with newGreen
            // 0.5 targets (1,0.5,0.8,1).
            DOTween.To(() => { return mat.color; }, (x) => { mat.color = x; }, new Color(mat.color.r, newGreen,mat.color.b, mat.color.a), needtime).SetTarget(this);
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
