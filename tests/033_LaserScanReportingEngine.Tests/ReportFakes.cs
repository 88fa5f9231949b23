/*
 * Supplies fixed report inputs for the engine tests: options with A4, millimetre and 5 % limit
 * defaults, fixed radius statistics, a twelve-cell header, contractor details and CSV export data.
 * Options and CsvData both take their scan from Scan.Sample, so the print tests and the CSV tests
 * work on the same synthetic 5 m scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LaserScan.Reporting.Engine.Contracts;

namespace LaserScan.Reporting.Engine.Tests
{
    /// <summary>
    /// Tests start from these defaults and change single properties through object initializers,
    /// such as the three image options or landscape.
    /// </summary>
    internal class Options : IReportOptions
    {
        public bool PageA4 { get; set; } = true;
        public bool Landscape { get; set; }
        public bool UnitMM { get; set; } = true;
        public bool MedianAsReferenceLine { get; set; } = true;
        public bool PrintAllPeaks { get; set; }
        public bool ShowImgOvality { get; set; }
        public bool ShowImgDiameter { get; set; }
        public bool ShowImgCapacity { get; set; }
        public string MhStartName { get; set; } = "MH1";
        public string MhEndName { get; set; } = "MH2";
        public bool InspInFlowDirection { get; set; } = true;
        public float VideoAspect { get; set; } = 1.33f;
        public float OvalityLimitPC { get; set; } = 5;
        public float DiameterLimitPC { get; set; } = 5;
        public float AreaLimitPC { get; set; } = 5;
        public float VerticalAxisScaleOffset { get; set; }
        public float StartClockH { get; set; }
        /// <summary>
        /// Each Options instance gets its own Stats and its own sample scan.
        /// </summary>
        public IReportScanStats ScanStats { get; set; } = new Stats();
        public ReportDataPoint[] ScanData { get; set; } = Scan.Sample();
    }

    internal class Stats : IReportScanStats
    {
        /// <summary>
        /// Fixed radii in millimetres; the scale range of 170 to 230 encloses the 190 to 212
        /// minimum and maximum.
        /// </summary>
        public float MinRadiusMM => 190;
        public float MaxRadiusMM => 212;
        public float AvgRadiusMM => 200;
        public float MinRadiusScaleMM => 170;
        public float MaxRadiusScaleMM => 230;
    }

    internal class Header : IReportHeader
    {
        public string Cell01Label => "Start date"; public string Cell01Value => "2024-05-01";
        public string Cell02Label => "Job ID"; public string Cell02Value => "J-7";
        public string Cell03Label => "Weather"; public string Cell03Value => "Dry";
        public string Cell04Label => "Operator"; public string Cell04Value => "OP1";
        public string Cell05Label => "Object key"; public string Cell05Value => "S-100";
        public string Cell06Label => "Sort order"; public string Cell06Value => "1";
        public string Cell07Label => "Object type"; public string Cell07Value => "Pipe";
        public string Cell08Label => "Equipment"; public string Cell08Value => "EQ";
        public string Cell09Label => "Camera"; public string Cell09Value => "CAM";
        public string Cell10Label => "Camera preset"; public string Cell10Value => "P1";
        public string Cell11Label => "Cleaned"; public string Cell11Value => "Yes";
        public string Cell12Label => "Job description"; public string Cell12Value => "Survey";
        public string ReportTitle => "Laser scan";
    }

    internal class Contractor : IReportContractor
    {
        public string CompanyName => "Pipe Works";
        public string StreetAndNo => "Main St 1";
        public string PlzCity => "12345 Town";
        public string TelNumber => "0123";
        public string Email => "info@example.org";
        public string WebLink => "example.org";
        /// <summary>
        /// Unlike the other contractor values, the logo file is settable and starts as an empty
        /// string.
        /// </summary>
        public string LogoFile { get; set; } = "";
        public string TelNumberImage => "";
        public string EmailImage => "";
        public string WebLinkImage => "";
    }

    internal class CsvData : ICsvExportDataProvider
    {
        public string VideoFileName => "clip.mp4";
        public DateTime VideoFileDate => new DateTime(2024, 5, 1, 8, 30, 0);
        public string TimeDistanceFileName => "clip.txt";
        public string ContractorCompanyName => "Pipe Works";
        /// <summary>
        /// The CSV test expects no Contractor Street line, because this value is empty.
        /// </summary>
        public string ContractorStreet => "";
        public string ContractorCity => "Town";
        public string ContractorTelephone => "";
        public string ContractorFax => "";
        public string ContractorHomepage => "";
        /// <summary>
        /// The second custom cell has an empty value, and the CSV test expects no line starting
        /// with Empty: in the output.
        /// </summary>
        public IReadOnlyList<(string Key, string Value)> CustomCells => new[] { ("Section:", "S-100"), ("Empty:", "") };
        public ReportDataPoint[] ScanData { get; set; } = Scan.Sample();
    }

    internal static class Scan
    {
        /// <summary>
        /// 5 m of 400 mm pipe every 100 mm, with one ovality bump to 8 % at 2.5 m.
        /// </summary>
        public static ReportDataPoint[] Sample()
        {
            // Builds 51 points from 0 to 5000 mm in 100 mm steps, so both ends of the 5 m are
            // included.
            return Enumerable.Range(0, 51).Select(i =>
            {
                float dist = i * 100f;
                // A Gaussian bump of height 7 and width 200 mm over a base of 1: at 2500 mm the
                // ovality is 1 + 7 = 8, at 2300 mm it is 1 + 7·e^-1 ≈ 3.58, and far from the
                // centre it stays near 1.
                float ovality = 1f + 7f * (float)Math.Exp(-Math.Pow((dist - 2500f) / 200f, 2));
                // At 2500 mm the diameter is 400 − 8 = 392 and the area π·392²/4 ≈ 120687, the
                // values the CSV test reads back in row 26.
                float diameter = 400f - ovality;
                float area = (float)(Math.PI * diameter * diameter / 4);
                // 72 radii alternate around half the diameter; at 2500 mm they swing between 196 +
                // 8 = 204 and 196 − 8 = 188.
                var radii = Enumerable.Range(0, 72).Select(j => diameter / 2 + (j % 2 == 0 ? ovality : -ovality)).ToArray();
                return new ReportDataPoint(dist, ovality, diameter, diameter / 2, area / 125664f * 100f, area, radii);
            }).ToArray();
        }
    }
}
