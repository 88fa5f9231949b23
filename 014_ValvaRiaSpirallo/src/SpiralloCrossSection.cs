/*
 * Keeps a parsed outline in source units, its integer pixel copy, and the scale between the two.
 */
using System.Collections.Generic;

namespace ValvaRia.Spirallo
{
    public class SpiralloCrossSection
    {
        public List<Point> originalPoints { get; set; }

        public List<PointInt> points { get; set; }

        public double scale { get; set; }
    }
}
