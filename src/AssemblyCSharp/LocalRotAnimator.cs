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
			
			// Without an override, the start rotation is captured once here in world space. Later
			// plays with ADD therefore measure from this pose, not from the current one.
			if (!ovverideStartValue)
			{
				StartRot = transform.rotation;
			}
		}
		
		public void PlayAnim()
		{
			// Snapping back first makes every play start from the same pose.
			if (ovverideStartValue)
			{
				transform.rotation = StartRot;
			}

			var end = End;
			// ADD treats End as an offset from the start angles. For example, start (0,90,0) plus
			// End (0,45,0) gives a target of (0,135,0).
			if (EndValueType == AnimationEndValueType.ADD)
			{
				end += StartRot.eulerAngles;
			}
			
			transform.DORotate(end,duration , RotateMode.Fast).SetEase(ease).OnComplete(() => {
				OnComplete?.Invoke();
			});
		}
	}
	
	public enum AnimationEndValueType
	{
		ADD, NEW
	}
}
