/*
 * A component carrying one public boolean flag and no behaviour.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class ObstacleContainer : MonoBehaviour
	{
		public bool DebugStartOnAwake;
	}
}
