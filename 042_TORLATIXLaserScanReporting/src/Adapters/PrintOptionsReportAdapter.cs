/*
 * Turns print settings and laser rings into the options the report engine reads. Most values
 * forward to the wrapped print options, and the three limits accept overrides for each instance.
 * Scan points are converted once, cached, and given an area percentage measured against an
 * expected cross section taken from the pipe ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using global::LaserScan.Reporting.Engine.Contracts;
using TORLATIX.LaserScan.Reporting;

namespace TORLATIX.LaserScan.Reporting.Adapters
{
    public class PrintOptionsReportAdapter(
        IPrintOptions inner,
        float startClockH,
        float verticalAxisScaleOffset = 0f,
        float? ovalityLimitPCOverride = null,
        float? diameterLimitPCOverride = null,
        float? areaLimitPCOverride = null) : IReportOptions
    {
        public bool PageA4 => inner.pageA4;
        public bool Landscape => inner.landscape;
        public bool UnitMM => inner.unitMM;
        public bool MedianAsReferenceLine => inner.medianAsReferenceLine;
        public bool PrintAllPeaks => inner.printAllPeaks;
        public bool ShowImgOvality => inner.showImgOvality;
        public bool ShowImgDiameter => inner.showImgDiameter;
        public bool ShowImgCapacity => inner.showImgCapacity;
        public string MhStartName => inner.mhStartName;
        public string MhEndName => inner.mhEndName;
        public bool InspInFlowDirection => inner.inspInFlowDirection;
        public float VideoAspect => inner.VideoAspect;
        /// <summary>
        /// A non-null override wins over the configured limit.
        /// </summary>
        public float OvalityLimitPC => ovalityLimitPCOverride ?? inner.OvalityLimitPC;
        public float DiameterLimitPC => diameterLimitPCOverride ?? inner.DiameterLimitPC;
        public float AreaLimitPC => areaLimitPCOverride ?? inner.AreaLimitPC;
        public float VerticalAxisScaleOffset => verticalAxisScaleOffset;
        public float StartClockH => startClockH;
        public IReportScanStats ScanStats => new ScanPropertiesReportAdapter(inner.ScanProperties);
        private ReportDataPoint[]? _cachedScanData;
        public ReportDataPoint[] ScanData
        {
            get
            {
                // Conversion happens on the first read only, so later changes to inner.LaserData
                // are not picked up.
                return _cachedScanData ??= ConvertLaserData(inner.LaserData);
            }
        }

        private static ReportDataPoint[] ConvertLaserData(LaserData[]? laserData)
        {
            // Returning early also keeps CalculateExpectedAreaMM2 from running Max and Average on
            // an empty list, which would throw.
            if (laserData is null || laserData.Length == 0)
                return [];
            var rawPoints = laserData
                .Select(ld => new ReportDataPoint(ld.distMM, ld.ovalityPC, ld.diameterMM, ld.avgRadiusMM, 0f, ld.areaMM2, ld.radiiMM))
                .ToList();
            float expectedAreaMM2 = CalculateExpectedAreaMM2(laserData);
            // AreaPC is 100 when a ring matches the expected area; for example, 63617 mm² against
            // 70686 mm² gives 90.
            return [.. rawPoints.Select(p => p with { AreaPC = p.AreaMM2 / expectedAreaMM2 * 100f })];
            
        }
        public static float CalculateExpectedAreaMM2(IEnumerable<LaserData> data)
        {
            var list = data.ToList();
            float pipeLength = list.Max(x => x.distMM);
            // Only points within 1000 mm of either end count: for a 10000 mm pipe, those below
            // 1000 or above 9000, while a pipe under 2000 mm uses every point. An average diameter
            // of 300 gives radius 150 and an area of about 70686 mm².
            float avgEndRadiusMM = list.Where(x => x.distMM < 1000 || x.distMM > pipeLength - 1000)
                .Average(x => x.diameterMM) / 2;

            return (float)(avgEndRadiusMM * avgEndRadiusMM * Math.PI);
        }
    }
}
