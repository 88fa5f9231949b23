using System.Linq;

namespace TORLATIX.LaserScan.Reporting
{
    /// <summary>
    /// One scan ring at a position along the pipe; it round-trips through the "RadiusScan" settings
    /// via ToString and the string constructor.
    /// </summary>
    public class LaserData
    {
        /// <summary>
        /// Parses a float string using the decimal separator of the current culture
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static float ParseFloat(string value)
        {
            string separator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Both "." and "," become the culture separator, so "12.5" and "12,5" parse alike, but
            // a group separator in the text would also be turned into a decimal point.
            value = value.Replace(".", separator).Replace(",", separator);
            return float.Parse(value);
        }

        public LaserData() { }

        /// <summary>
        /// Creates a LaserData instance from a serialized string of the form:<br />
        /// "DMM:000000;RMM:0000;OPC:0.0;CMMX:0.0;CMMY:0.0;MDMM:0.0;AMM2:0;N:0000;RadMM:<radius list>"
        /// </summary>
        /// <param name="serializedData">Serialized data</param>
        public LaserData(string serializedData)
        {
            // Fields are read by position, not by tag, so the nine parts must keep this order;
            // fewer parts throws IndexOutOfRangeException.
            var parts = serializedData.Split(';');
            distMM = ParseFloat(parts[0][4..]);
            avgRadiusMM = ParseFloat(parts[1][4..]);
            ovalityPC = ParseFloat(parts[2][4..]);
            // The slices skip the tag with its colon: four characters for "DMM:", "RMM:" and
            // "OPC:", five for "CMMX:", "CMMY:", "MDMM:" and "AMM2:".
            centerOffsetXMM = ParseFloat(parts[3][5..]);
            centerOffsetYMM = ParseFloat(parts[4][5..]); 
            diameterMM = ParseFloat(parts[5][5..]);
            areaMM2 = ParseFloat(parts[6][5..]);

            // The count is parsed but not used; the radii array length comes from the list itself.
            int n = int.Parse(parts[7][2..], System.Globalization.CultureInfo.InvariantCulture);
            // Empty entries are dropped, so a trailing comma or an empty list yields fewer radii,
            // or none, without an error.
            radiiMM = parts[8][6..].Split(',')
                .Where(x => !string.IsNullOrEmpty(x))
                .Select(r => ParseFloat(r)).ToArray();
        }
        /// <summary>
        /// Lens distance from pipe start
        /// </summary>
        public float distMM { get; set; }
        /// <summary>
        /// Ovality in percentual values
        /// </summary>
        public float ovalityPC { get; set; }
        /// <summary>
        /// Diameter
        /// </summary>
        public float diameterMM { get; set; }
        /// <summary>
        /// Avg Radius at pos distMM 
        /// </summary>
        public float avgRadiusMM { get; set; }
        /// <summary>
        /// Percentual deviation of ist area compared to expected one
        /// </summary>
        public float areaPC { get; set; }
        /// <summary>
        /// ist area of the pipes ring at position distMM
        /// </summary>
        public float areaMM2 { get; set; }
        public float centerOffsetXMM { get; set; }
        public float centerOffsetYMM { get; set; }
        /// <summary>
        /// List of radii around the pipes ring
        /// </summary>
        public float[] radiiMM { get; set; }
        /// <summary>
        /// Writes with current-culture formatting, which ParseFloat accepts back. Integer formats
        /// round, so distMM 1234.6 becomes "001235" and radii lose their fractions.
        /// </summary>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("DMM:" + distMM.ToString("000000") + ";");
            sb.Append("RMM:" + avgRadiusMM.ToString("0000") + ";");
            sb.Append("OPC:" + ovalityPC.ToString("0.0") + ";");
            sb.Append("CMMX:" + centerOffsetXMM.ToString("0.0") + ";");
            sb.Append("CMMY:" + centerOffsetYMM.ToString("0.0") + ";");
            sb.Append("MDMM:" + diameterMM.ToString("0.0") + ";");
            sb.Append("AMM2:" + areaMM2.ToString("0") + ";");
            // ToString throws NullReferenceException when radiiMM is null, as it is after the
            // parameterless constructor.
            sb.Append("N:" + radiiMM.Length.ToString("0000") + ";");
            sb.Append("RadMM:" + string.Join(",", radiiMM.Select(r => r.ToString("0"))));
            return sb.ToString();
        }
    }
}
