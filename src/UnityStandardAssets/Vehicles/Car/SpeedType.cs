/*
 * An internal enum choosing between MPH, value 0, and KPH, value 1.
 */
namespace UnityStandardAssets.Vehicles.Car
{
	internal enum SpeedType
	{
		MPH,
		KPH
	}
}
