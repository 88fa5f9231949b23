namespace TORLATIX.Core.Units
{
	/// <summary>The length units a project's distances and coordinates are kept in.</summary>
	public enum LengthUnit
	{
		Metre,
		Foot
	}
}
