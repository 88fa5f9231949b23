using System.Drawing;
using ValvaRia.VideoInterfaces;

namespace ValvaRia.VideoOverlay
{
	/// <summary>
	/// Video grabber with GDI overlay support for object types (ViewDirection, Arrow, Crosshair, etc.)
	/// </summary>
	public interface IVideoGrabber : IBasicVideoGrabber
	{
		/// <summary>
		/// Draws a GDI object onto the overlay.
		/// </summary>
		/// <param name="go">GDI object to draw</param>
		void GDIObjectDraw(GDIObject go);

		/// <summary>
		/// Removes a GDI object from the overlay.
		/// </summary>
		/// <param name="go">GDI object to remove</param>
		void GDIObjectRemove(GDIObject go);

		/// <summary>
		/// Moves a GDI object within the overlay container.
		/// </summary>
		/// <param name="go">GDI object to move</param>
		/// <param name="ContainerSize">Size of the container</param>
		/// <param name="Pos">New position</param>
		void GDIObjectMove(GDIObject go, Size ContainerSize, Point Pos);

		/// <summary>
		/// Sets a value on a GDI object.
		/// </summary>
		/// <param name="go">GDI object to modify</param>
		/// <param name="valIndex">Value index to set</param>
		/// <param name="value">Value to set</param>
		void GDIObjectSetValue(GDIObject go, int valIndex, float value);
	}
}
