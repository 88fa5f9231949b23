/*
 * Contract for parsing a coordinate-system string and comparing two such strings;
 * ProjectCoordinateSystemService catches any exception from GetCoordinateSystem.
 */
using LorlaRel.NDK;

namespace Valvaria.Merger.Helper
{
    public interface ISystemCoordinateHelper
    {
        DRAROVEL_CSCoordinateSystem GetCoordinateSystem(string coordinateSystem);
        bool AreCoordinateSystemsEqual(string coord1, string coord2);
    }
}
