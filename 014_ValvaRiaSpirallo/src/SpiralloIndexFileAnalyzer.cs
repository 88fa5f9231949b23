/*
 * Finds the time at which a sequence of data points leaves its initial position. The start time is
 * the last point in the leading run that stays within 5 degrees of pan and within a 0.05 distance
 * drop of the first point. Pan differences wrap around 360 degrees.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvaRia.Spirallo;

public class SpiralloIndexFileAnalyzer
{
    
    public static TimeOnly GetStartTime(IEnumerable<SpiralloDataPoint> dataPoints)
    {
        // Null or empty input yields midnight. A single point yields its own time.
        if (dataPoints == null || dataPoints.Count() == 0)
        {
            return new TimeOnly(0, 0, 0);
        }
        if (dataPoints.Count() == 1)
        {
            return dataPoints.First().time;
        }
        int panAngle = dataPoints.First().panAngle;
        float distance = dataPoints.First().distance;
        TimeOnly startTime = dataPoints.First().time;
        foreach (var dataPoint in dataPoints)
        {
            // Both checks compare against the first point, not the previous one. A rise in
            // distance never stops the scan.
            if ((PanAngleDifference(dataPoint.panAngle, panAngle)) > 5)
            {
                break;
            }
            if ((distance - dataPoint.distance) > 0.05)
            {
                break;
            }
            startTime = dataPoint.time;
        }
        
        return startTime;
    }
    
    internal static int PanAngleDifference(int angle1, int angle2)
    {
        // Gives the shortest angular gap, from 0 to 180. For example, 350 and 10 give 340, which
        // becomes 20.
        int diff = Math.Abs(angle1 - angle2) % 360;
        return diff <= 180 ? diff : 360 - diff;
    }
}
