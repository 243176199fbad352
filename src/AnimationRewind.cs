/*
 * Rewind returns every object recorded in the DLAnimations queues to its stored starting state: it
 * kills tweens and writes back saved positions, euler angles and local scales, restores active
 * flags and material colors, clears IsCompleted on each entry, and switches every diamond back on.
 * Each queue is read through ToArray, which copies it, so the entries stay queued for later
 * rewinds.
 */
using UnityEngine;
using DG.Tweening;
using DancingLineAnimations;
[AddComponentMenu("DL Supporter/SoftFares/AnimationRewinder")]
public class AnimationRewind : MonoBehaviour
{
    #region Rewinders
    MoveRewinder[] Movers;
    SetActiver[] Activers;
    RotateRewinder[] Rotaters;
    ScaleRewinder[] Scalers;
    ColorReWinder[] Colores;
    #endregion

    void Start()
    {

    }

    void Update()
    {
        
    }




    //An API outside
    public void Rewind()
    {
        #region Move Rewind
        Movers = DLAnimations.MoveRate.ToArray();
        for (int i = 0; i < Movers.Length; i++)
        {
            // Killing tweens first keeps a running DOTween animation from moving the object away
            // again after its start position is written back.
            Movers[i].Obj.transform.DOKill();
            Movers[i].Obj.transform.position = Movers[i].vector;
            Movers[i].IsCompleted = false;
        }
        #endregion

        #region Rotate Rewind
        Rotaters = DLAnimations.RotateRate.ToArray();
        for (int i = 0; i < Rotaters.Length; i++)
        {
            Rotaters[i].Obj.transform.DOKill();
            Rotaters[i].Obj.transform.eulerAngles = Rotaters[i].euler;
            // Rotate_Rot checks IsCompleted before starting its tween, so clearing it lets the
            // rotation play again.
            Rotaters[i].IsCompleted = false;
        }
        #endregion

        #region Local Scale Rewind
        Scalers = DLAnimations.ScaleRate.ToArray();
        for (int i = 0; i < Scalers.Length; i++)
        {
            Scalers[i].Obj.transform.DOKill();
            Scalers[i].Obj.transform.localScale = Scalers[i].scaler;
            Scalers[i].IsCompleted = false;
        }
        #endregion

        #region Active Rewind
        Activers = DLAnimations.SetActRate.ToArray();
        for (int i = 0; i < Activers.Length; i++)
        {
            Activers[i].Obj.gameObject.SetActive(Activers[i].ActMode);
            Activers[i].IsCompleted = false;
        }

        for (int i = 0; i < DLAnimations.Diamonds.ToArray().Length; i++)
        {
            DLAnimations.Diamonds.ToArray()[i].gameObject.SetActive(true);
        }

        #endregion

        #region Color Rewind
        Colores = DLAnimations.SetColorRate.ToArray();
        for (int i = 0; i < Colores.Length; i++)
        {
            // Here DOKill is called on the rewinder component itself, not on a transform, before
            // the material color is reset.
            Colores[i].DOKill();
            Colores[i].Mat.color = Colores[i].Color;
            Colores[i].IsCompleted = false;
        }
        #endregion
    }
}
