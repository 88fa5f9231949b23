/*
 * Turns coordinate system strings, either "EPSG:<code>" or WKT text, into
 * DRAROVEL_CSCoordinateSystem objects through DRAROVEL_CSFactory, and compares two strings first
 * as text, then by their parsed objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaRel.NDK;

namespace Valvaria.Merger.Helpers
{
    public static class SystemCoordinateHelper
    {
        public static bool AreCoordinateSystemsEqual(string coord1, string coord2)
        {
            // Equal references, two nulls or a case-insensitive text match count as equal without
            // any parsing.
            if (coord1 == coord2 || coord1?.Equals(coord2, StringComparison.InvariantCultureIgnoreCase) == true)
            {
                return true;
            }

            if (string.IsNullOrEmpty(coord1) || string.IsNullOrEmpty(coord2))
            {
                return false;
            }

            var coordinate1 = GetCoordinateSystem(coord1);
            var coordinate2 = GetCoordinateSystem(coord2);

            // A string shorter than five characters parses to null, so it never equals anything it
            // does not already match as text.
            if (coordinate1 == null || coordinate2 == null)
            {
                return false;
            }

            return coordinate1.Equals(coordinate2);
        }

        public static DRAROVEL_CSCoordinateSystem GetCoordinateSystem(string coordinateSystem)
        {
            if (string.IsNullOrEmpty(coordinateSystem) || coordinateSystem.Length < 5)
            {
                return null;
            }

            if (coordinateSystem.StartsWith("EPSG:"))
            {
                // For example "EPSG:4326" passes 4326 to ByEPSG; a non-numeric suffix makes
                // Convert.ToInt32 throw.
                return DRAROVEL_CSFactory.ByEPSG(Convert.ToInt32(coordinateSystem.Substring(5,coordinateSystem.Length-5)));
            }

            if (WktStrings.Any(coordinateSystem.StartsWith))
            {
                if (coordinateSystem.StartsWith("WKT:"))
                {
                    // Only the "WKT:" prefix is stripped, so "WKT:PROJCS[...]" reaches ByWKT as
                    // "PROJCS[...]" while the other prefixes stay in the text.
                    coordinateSystem = coordinateSystem.Substring(4,coordinateSystem.Length-4);
                }

                return DRAROVEL_CSFactory.ByWKT(coordinateSystem);
            }

            return DRAROVEL_CSFactory.ByEPSG(0);
        }

        public static IReadOnlyList<string> WktStrings = new List<string>()
        {
            "PROJCS",
            "WKT",
            "GEOGCS",
            "PROJCRS"
        };
    }
}
