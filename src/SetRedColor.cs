using DancingLineAnimations;
using DG.Tweening;
using UnityEngine;
/// <summary>
/// Tweens the red channel of this renderer's material instance; StartRewind defaults to false here,
/// so the colour is not put back on quit unless it is enabled.
/// </summary>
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
        DLAnimations.SetColorRate.Enqueue(GetComponent<ColorReWinder>());
    }
    void Update()
    {
       
        if (line.start && line.start_audio.time >= waittime && IsCompleted == false)
        {
            // The three-argument Color sets alpha to 1 when the tween ends.
            DOTween.To(() => { return mat.color; }, (x) => { mat.color = x; }, new Color(newRed, mat.color.g, mat.color.b), needtime);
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
