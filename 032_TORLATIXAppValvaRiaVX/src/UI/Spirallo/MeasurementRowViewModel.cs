/*
 * Holds one row's measurement name and file name, which RunTofSpiralloCommand resolves against its
 * folder.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    public class MeasurementRowViewModel
    {
        public String MeasurementName   { get; set; }
        public string MeasurementFile   { get; set; }
    }
}
