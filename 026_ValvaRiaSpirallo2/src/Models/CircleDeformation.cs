namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// Represents a deformation area on the circle
/// </summary>
public class CircleDeformation {
	/// <summary>
	/// Start angle of deformation in degrees
	/// </summary>
	public double StartAngle { get; set; }

	/// <summary>
	/// End angle of deformation in degrees
	/// </summary>
	public double EndAngle { get; set; }

	/// <summary>
	/// Depth of deformation
	/// </summary>
	public double Depth { get; set; }

	/// <summary>
	/// Type of deformation
	/// </summary>
	public DeformationType DeformationType { get; set; }

	/// <summary>
	/// The angles are not normalized or checked; StartAngle greater than EndAngle is stored as
	/// given.
	/// </summary>
	public CircleDeformation(double startAngle, double endAngle, double depth, DeformationType type = DeformationType.Smooth) {
		StartAngle = startAngle;
		EndAngle = endAngle;
		Depth = depth;
		DeformationType = type;
	}
}
