using System;
using System.Collections.Generic;

namespace TORLATIX.Core.Models.ValvaRiaDraw
{
    /// <summary>
    /// Settings of a drawing project, stored with it: page size in pixels, calibration (real width
    /// of the page), layout, grid and pages. A new project is an A4 portrait page at 96 dpi.
    /// </summary>
    [Serializable]
    public class DrawProjectSettings
    {
        public ProjectWorkingMode ProjectWorkingMode { get; set; } = ProjectWorkingMode.Drawing;

        public string ProjectBackgroundImagePath { get; set; }

        public bool ShowBackground { get; set; } = true;

        public int Width { get; set; } = 794;

        public int Height { get; set; } = 1123;

        public string ProjectPath { get; set; }

        public double CalibrationWidth { get; set; } = 0.21;

        public ProjectCalibrationUnit CalibrationUnitType { get; set; } = ProjectCalibrationUnit.Meters;

        public PageLayout LayoutType { get; set; } = PageLayout.Portrait;

        public bool ShowGrid { get; set; }

        public bool SnapToGrid { get; set; }

        public bool IsMultiPage { get; set; }

        public List<DrawPageSerializableModel> Pages { get; set; } = new List<DrawPageSerializableModel>();
    }
}
