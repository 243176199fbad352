/*
 * An internal three-value enum usable only inside its own assembly.
 */
namespace UnityStandardAssets.Vehicles.Car
{
	internal enum CarDriveType
	{
		FrontWheelDrive,
		RearWheelDrive,
		FourWheelDrive
	}
}
