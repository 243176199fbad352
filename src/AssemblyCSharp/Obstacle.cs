/*
 * Holds three public boolean flags as component state and defines no methods.
 */
using DG.Tweening;
using UnityEngine;

namespace AssemblyCSharp
{
	public class Obstacle : MonoBehaviour
	{
		public bool AnimateCollision;
		public bool AllowVerticalCollision;
		public bool collisionsEnabled;
	}
}
