/*
 * A bit-flag enum where Reflective and Refractive can combine as 3; Simple, zero, sets neither
 * bit.
 */
using System;

namespace LPWAsset
{
	[Flags]
	public enum WaterMode
	{
		Simple = 0,
		Reflective = 1,
		Refractive = 2
	}
}
