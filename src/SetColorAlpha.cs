/*
 * Tweens the alpha of this renderer's material colour to newAlpha over needtime once start_audio
 * time reaches waittime. Start saves the material and its colour in Mat and Color, and that colour
 * is put back on quit when StartRewind is set.
 */
using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
[AddComponentMenu("DL Supporter/Animations/Basics/Time/SetColor/Connected/Alpha", 3)]

public class SetColorAlpha : ColorReWinder
{
    public float newAlpha;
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
            // RGB is read at fire time; for example, (1,0.2,0.8,1) with newAlpha 0.5 targets
            // (1,0.2,0.8,0.5).
            DOTween.To(() => { return mat.color; }, (x) => { mat.color = x; }, new Color(mat.color.r, mat.color.g, mat.color.b, newAlpha), needtime).SetTarget(this);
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
