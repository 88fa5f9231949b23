/*
 * Carries what GetCrossSectionStatistics derives for one outline: per-sector radii with their
 * extremes and average, diameter extremes, median diameter, ovality percentage, polygon area and
 * sector coverage.
 */
namespace ValvaRia.Spirallo
{
    public class CrossSectionStatistics
    {
        public double[] radius { get; set; }

        public bool[] radiusValid { get; set; }

        public double avgRadius { get; set; }

        public double minRadius { get; set; }

        public double maxRadius { get; set; }

        public double ovalityPC { get; set; }

        public double medianDiameter { get; set; }

        public double area { get; set; }

        public double radiiFoundPC { get; set; }

        public double minDiameter { get; set; }

        public double maxDiameter { get; set; }
    }
}
