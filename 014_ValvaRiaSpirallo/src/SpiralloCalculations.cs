/*
 * Measures a closed outline. It fits a conic to the points to find a centre, takes the distance
 * from that centre in a fixed number of equal angular sectors, fills empty sectors from their
 * neighbours, and summarises the result. GetCrossSectionStatistics drives the path: it calls
 * GetRadii, which calls GetCircleCenter and then CheckAndFillGaps, and it adds diameter, ovality,
 * median and shoelace area figures. Angles are measured from +Y toward +X, so sector 0 starts
 * straight up and indices increase clockwise.
 */
using Accord.Math.Decompositions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvaRia.Spirallo
{
    public static class SpiralloCalculations
    {
        /// <summary>
        /// The centre comes from the general conic fit, so fewer than five points throw.
        /// </summary>
        public static Point GetCircleCenter(IEnumerable<Point> points)
        {
            return GetEllipseCenterWithAccord(points);
        }

        /// <summary>
        /// Returns numberOfPoints radii, one per sector, together with whether every empty sector
        /// could be filled. Each sector keeps the point nearest its lower boundary from above. A
        /// sector with no points of its own borrows the point just below its boundary, which lies
        /// in the sector before it.
        /// </summary>
        public static (bool, double[]) GetRadii(IEnumerable<Point> pointsClockwise, int numberOfPoints)
        {
            Point center = GetCircleCenter(pointsClockwise);
            // Shifting every point by the fitted centre lets the rest of the method treat the
            // origin as the centre.
            pointsClockwise = pointsClockwise.Select(x => new Point(x.X - center.X, x.Y - center.Y)).ToArray();
            center = new Point(0, 0);

            double gapMark = -1;
            // Sector width in degrees: 72 sectors give 5 degrees each.
            double radians45 = 360.0 / numberOfPoints;
            double[] ret = Enumerable.Repeat(gapMark, numberOfPoints).ToArray();
            double[] segmentLowerLimits = Enumerable.Range(0, numberOfPoints).Select(x => x * 360.0 / numberOfPoints).ToArray();
            // Holds the angle of the point currently kept in each sector. The value 720 is only a
            // placeholder, since an empty sector is detected through the gap mark in ret.
            double[] segmentUpperLimits = Enumerable.Repeat(720.0, numberOfPoints).ToArray();
            int maxIndex = 0;
            foreach (var item in pointsClockwise)
            {
                // Atan2 with X first measures the angle from +Y toward +X; negative results are
                // moved into the range 0 to 360.
                double degreesPosition = Math.Atan2(item.X - center.X, item.Y - center.Y) * 180 / Math.PI;
                if (degreesPosition < 0)
                {
                    degreesPosition = degreesPosition + 360;
                }

                // With 5 degree sectors, a point at 7.3 degrees falls in sector 1, whose lower
                // limit is 5, at an offset of 2.3.
                maxIndex = (int)(degreesPosition / radians45);
                // A point in its own sector replaces the stored one when the stored one lies
                // further past the lower limit. A borrowed point always loses here, since its
                // offset is close to 360.
                if (ret[maxIndex] == gapMark || SectorOffset(segmentUpperLimits[maxIndex], segmentLowerLimits[maxIndex]) > degreesPosition - segmentLowerLimits[maxIndex])
                {
                    segmentUpperLimits[maxIndex] = degreesPosition;
                    ret[maxIndex] = Math.Sqrt(Math.Pow(item.X - center.X, 2) + Math.Pow(item.Y - center.Y, 2));
                }

                // The same point is then offered to the next sector, wrapping to 0 after the last.
                // For sector 2, with lower limit 10, the 7.3 degree point has an offset of 357.3.
                maxIndex++;
                maxIndex %= numberOfPoints;

                double storedOffset = SectorOffset(segmentUpperLimits[maxIndex], segmentLowerLimits[maxIndex]);
                // A borrowed point is taken only when the sector is empty, or when the sector
                // already holds a borrowed point (offset of at least one sector width) that lies
                // further below the boundary. A point inside the sector is never displaced here.
                if (ret[maxIndex] == gapMark || (storedOffset >= radians45 && storedOffset < SectorOffset(degreesPosition, segmentLowerLimits[maxIndex])))
                {
                    segmentUpperLimits[maxIndex] = degreesPosition;
                    ret[maxIndex] = Math.Sqrt(Math.Pow(item.X - center.X, 2) + Math.Pow(item.Y - center.Y, 2));
                }
            }

            // Gaps are filled in place, so when the flag is true the returned array holds no -1
            // entries.
            return (CheckAndFillGaps(ret, gapMark), ret);
        }

        /// <summary>
        /// Angle of degrees past lowerLimit, wrapped into the range 0 to 360: degrees 7.3 with
        /// limit 10 gives 357.3.
        /// </summary>
        private static double SectorOffset(double degrees, double lowerLimit)
        {
            return (degrees - lowerLimit + 360) % 360;
        }

        /// <summary>
        /// Replaces each gap with the mean of the nearest non-gap values before and after it,
        /// wrapping around both ends. Values filled earlier count as found for later gaps. Returns
        /// false as soon as a fill comes out as 0, as when every entry is a gap, and leaves the
        /// later gaps untouched.
        /// </summary>
        public static bool CheckAndFillGaps(double[] arrayToFill, double gapValue)
        {
            for (int index = 0; index < arrayToFill.Length; index++)
            {
                if (arrayToFill[index] == gapValue)
                {
                    double prevPoint = 0;
                    double nextPoint = 0;
                    // Searches outward one step at a time in both directions. A value of 0 means
                    // "not yet found", so a stored 0 is passed over.
                    for (int i = 1; i < arrayToFill.Length; i++)
                    {
                        if (prevPoint == 0)
                        {
                            int prevIndex = (index - i + arrayToFill.Length) % arrayToFill.Length;
                            if (arrayToFill[prevIndex] != gapValue)
                            {
                                prevPoint = arrayToFill[prevIndex];
                            }
                        }

                        if (nextPoint == 0)
                        {
                            int nextIndex = (index + i) % arrayToFill.Length;
                            if (arrayToFill[nextIndex] != gapValue)
                            {
                                nextPoint = arrayToFill[nextIndex];
                            }
                        }

                        if (prevPoint != 0 && nextPoint != 0)
                        {
                            break;
                        }
                    }

                    // With [10, -1, -1, 14], the first gap takes (10 + 14) / 2 = 12. The second
                    // gap then sees 12 and 14, giving 13.
                    arrayToFill[index] = (prevPoint + nextPoint) / 2;
                    if (arrayToFill[index] == 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Shoelace formula over the closed polygon. A translation does not change the area, so the
        /// uncentred points give the same result as centred ones.
        /// </summary>
        private static double GetPolygonArea(IEnumerable<Point> pointsClockwise)
        {
            double area = 0;
            for (int i = 0; i < pointsClockwise.Count(); i++)
            {
                var p1 = pointsClockwise.ElementAt(i);
                var p2 = pointsClockwise.ElementAt((i + 1) % pointsClockwise.Count()); // Next point (wrap around at the end)
                area += (p1.X * p2.Y) - (p2.X * p1.Y);
            }
            return Math.Abs(area) / 2.0; // Absolute value, independent of point orientation
        }

        /// <summary>
        /// For invalid radii, the returned object has every field at its default, radius included,
        /// and radiiFoundPC is 0.
        /// </summary>
        public static CrossSectionStatistics GetCrossSectionStatistics(IEnumerable<Point> pointsClockwise, int numberOfPoints)
        {
            CrossSectionStatistics crossSectionStatistics = new CrossSectionStatistics();
            var (valid, radii) = GetRadii(pointsClockwise, numberOfPoints);

            if (valid)
            {
                numberOfPoints = radii.Length;
                crossSectionStatistics.maxRadius = radii.Where(x => x >= 0).Max();
                crossSectionStatistics.minRadius = radii.Where(x => x >= 0).Min();
                crossSectionStatistics.avgRadius = radii.Where(x => x >= 0).Average();
                crossSectionStatistics.radius = radii;

                // Opposite sectors sit half the sector count apart, so sectors i and i + n/2 form
                // one diameter; with 72 sectors, sector 0 pairs with 36. For an odd count, the
                // last sector is left unpaired.
                double[] diameters = Enumerable.Repeat(-1d, numberOfPoints / 2).ToArray();
                for (int i = 0; i < numberOfPoints / 2; i++)
                {
                    if (radii[i] >= 0 && radii[i + (numberOfPoints / 2)] >= 0)
                    {
                        diameters[i] = radii[i] + radii[i + (numberOfPoints / 2)];
                    }
                }

                crossSectionStatistics.maxDiameter = diameters.Max();
                crossSectionStatistics.minDiameter = diameters.Where(x => x >= 0).Min();

                // Ovality is (max - min) / (max + min) as a percentage: diameters of 110 and 90
                // give 20 / 200 * 100 = 10.
                crossSectionStatistics.ovalityPC = (crossSectionStatistics.maxDiameter - crossSectionStatistics.minDiameter) / (crossSectionStatistics.maxDiameter + crossSectionStatistics.minDiameter) * 100;
                // Takes the radius at position length/2 of the sorted list, or the first
                // non-negative one after it, and doubles it. For 72 radii, that is the 37th
                // smallest.
                crossSectionStatistics.medianDiameter = radii.OrderBy(x => x).Skip(radii.Length / 2).FirstOrDefault(x => x >= 0) * 2;
                crossSectionStatistics.area = GetPolygonArea(pointsClockwise);
                crossSectionStatistics.radiiFoundPC = radii.Count() * 100f / numberOfPoints;

                return crossSectionStatistics;
            }

            return new CrossSectionStatistics { radiiFoundPC = 0 };
        }

        /// <summary>
        /// Fits the conic a x² + b xy + c y² + d x + e y + f = 0, using the right singular vector
        /// in the last column as the coefficients, and returns the point where the conic's gradient
        /// is zero. Fewer than five points throw ArgumentException, and that exception reaches
        /// every caller up to Process.
        /// </summary>
        public static Point GetEllipseCenterWithAccord(IEnumerable<Point> points)
        {
            Point[] pointsArr = points.ToArray();
            int n = pointsArr.Length;
            if (n < 5)
            {
                throw new ArgumentException("At least 5 points are required.");
            }

            // Construct matrix A (n x 6)
            double[,] A = new double[n, 6];

            for (int i = 0; i < n; i++)
            {
                double x = pointsArr[i].X;
                double y = pointsArr[i].Y;

                A[i, 0] = x * x;
                A[i, 1] = x * y;
                A[i, 2] = y * y;
                A[i, 3] = x;
                A[i, 4] = y;
                A[i, 5] = 1;
            }

            // Solve for null space using SVD
            var svd = new SingularValueDecomposition(A, true, true, true);
            double[] solution = new double[6];

            // Extract smallest singular vector
            int k = svd.RightSingularVectors.GetLength(1) - 1;
            for (int i = 0; i < 6; i++)
            {
                solution[i] = svd.RightSingularVectors[i, k];
            }

            double a = solution[0], b = solution[1], c = solution[2], d = solution[3], e = solution[4];

            // Compute center
            double discriminant = b * b - 4 * a * c;
            // These are the solutions of 2a x + b y + d = 0 and b x + 2c y + e = 0. For an
            // ellipse, the divisor b² - 4ac is negative.
            double xc = (2 * c * d - b * e) / discriminant;
            double yc = (2 * a * e - b * d) / discriminant;

            return new Point(xc, yc);
        }
    }
}
