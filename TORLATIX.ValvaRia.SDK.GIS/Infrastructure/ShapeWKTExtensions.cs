namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure
{
    public static class ShapeWKTExtensions
    {
        /// <summary>Turns the shape round: its last point becomes its first (a section drawn against its new flow direction).</summary>
        public static void ReverseShape(this ShapeWKT shape)
        {
            for (int first = 0, last = shape.Points.Count - 1; first < last; first++, last--)
            {
                var point = shape.Points[first];
                shape.Points[first] = shape.Points[last];
                shape.Points[last] = point;
            }
        }
    }
}
