namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// Details of the vertex nearest a target point on the pipe cross-section curve.
/// All text values are display-ready strings.
/// </summary>
public class ClosestPointResult {
	/// <summary>Display text of the diameter at this angle.</summary>
	public readonly string DiameterAtAngleText;

	/// <summary>Display text of the average diameter.</summary>
	public readonly string DiameterAvgText;

	/// <summary>Display text of the ovality.</summary>
	public readonly string OvalityText;

	/// <summary>The closest vertex on the cross-section curve.</summary>
	public readonly System.Drawing.PointF Point;

	/// <summary>Display text of the angle.</summary>
	public readonly string AngleText;

	/// <summary>Index of <see cref="Point"/> within the cross-section curve.</summary>
	public readonly int PointIndex;

	/// <summary>
	/// The text values go in before the point, unlike the order in which the fields are declared.
	/// </summary>
	public ClosestPointResult(
		string diameterAtAngleText,
		string diameterAvgText,
		string ovalityText,
		string angleText,
		System.Drawing.PointF point,
		int pointIndex) {
		this.DiameterAtAngleText = diameterAtAngleText;
		this.DiameterAvgText = diameterAvgText;
		this.OvalityText = ovalityText;
		this.AngleText = angleText;
		this.Point = point;
		this.PointIndex = pointIndex;
	}
}
