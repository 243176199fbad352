using DG.Tweening;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Tweens this object's rotation each time OnTriggered fires, then raises OnComplete when the
	/// tween finishes.
	/// </summary>
	public class LocalRotAnimator : AnimatorBase
	{		
		public bool ovverideStartValue;
		public Quaternion StartRot;
		public Vector3 End;
		public AnimationEndValueType EndValueType;
		public RotateMode RotateModeValue;
		public bool Local;

		void Awake()
		{
			OnTriggered.AddListener(PlayAnim);
			
			// Without an override, the start rotation is captured once here, in the space the tween
			// turns in. Later plays with ADD therefore measure from this pose, not from the current one.
			if (!ovverideStartValue)
			{
				StartRot = Local ? transform.localRotation : transform.rotation;
			}
		}
		
		public void PlayAnim()
		{
			// Snapping back first makes every play start from the same pose.
			if (ovverideStartValue)
			{
				if (Local)
					transform.localRotation = StartRot;
				else
					transform.rotation = StartRot;
			}

			var end = End;
			// ADD treats End as an offset from the start angles. For example, start (0,90,0) plus
			// End (0,45,0) gives a target of (0,135,0).
			if (EndValueType == AnimationEndValueType.ADD)
			{
				end += StartRot.eulerAngles;
			}
			
			(Local ? transform.DOLocalRotate(end, duration, RotateModeValue) : transform.DORotate(end, duration, RotateModeValue)).SetEase(ease).OnComplete(() => {
				OnComplete?.Invoke();
			});
		}
	}
	
	public enum AnimationEndValueType
	{
		ADD, NEW
	}
}
