/*
 * Gives callers an injectable ISystemCoordinateHelper instance; both methods hand their arguments
 * straight to the static SystemCoordinateHelper and return its result unchanged, adding no checks
 * of their own.
 */
using LorlaRel.NDK;
using Valvaria.Merger.Helpers;

namespace Valvaria.Merger.Helper
{
    public class SystemCoordinateHandler : ISystemCoordinateHelper
    {
        /*
         * Wrapper class for SystemCoordinateHelper methods
        */
        public bool AreCoordinateSystemsEqual(string coord1, string coord2)
        {
            return SystemCoordinateHelper.AreCoordinateSystemsEqual(coord1, coord2);
        }

        public DRAROVEL_CSCoordinateSystem GetCoordinateSystem(string coordinateSystem)
        {
            return SystemCoordinateHelper.GetCoordinateSystem(coordinateSystem);
        }
    }
}
