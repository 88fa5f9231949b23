namespace ValvaRia.Measurement3D.Models
{
	/// <summary>
	/// Enum values are the angles in degrees, so casting gives the angle directly.
	/// </summary>
	public enum LateralStartAngle
	{
		Free = 0, // No fixed angle
		Angle45 = 45,
		Angle90 = 90,
		Angle135 = 135
	}
}
