/*
 * Tweens the blue channel of this renderer's material colour to newBlue over needtime once
 * start_audio time reaches waittime. Start saves the material and its colour in Mat and Color, and
 * that colour is put back on quit when StartRewind is set.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
[AddComponentMenu("DL Supporter/Animations/Basics/Time/SetColor/Connected/Blue", 2)]

public class SetBlueColor : ColorReWinder
{
    public float newBlue;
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
           
            // Red, green and alpha are read at fire time; for example, (1,0.2,0.8,1) with newBlue
            // 0.5 targets (1,0.2,0.5,1).
            DOTween.To(() => { return mat.color; }, (x) => { mat.color = x; }, new Color(mat.color.r, mat.color.g, newBlue, mat.color.a), needtime).SetTarget(this);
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
