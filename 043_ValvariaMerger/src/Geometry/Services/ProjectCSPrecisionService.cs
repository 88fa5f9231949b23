/*
 * Turns a coordinate system into a precision value by dividing a fixed meter amount by the unit
 * factor. The unit is looked up by EPSG code in DRAROVEL_Utils.CSUnitsList. A null system, a
 * non-projected system, missing units, a failed lookup or a non-linear unit type each yield null.
 * All cases except a null system and a non-linear unit also log a warning when a logger is given.
 */
using LorlaRel.NDK;
using Valvaria.Merger.Geometry.Interfaces;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.Geometry.Services;

public class ProjectCSPrecisionService: IProjectUnitService
{
    private const int DEFAULT_METER_PRECISION = 2;

    public double? GetPrecision(DRAROVEL_CSCoordinateSystem coordinateSystem, Logger logger = null)
    {
        if (coordinateSystem == null)
        {
            return null;
        }

        // The as cast gives null for any system that is not projected, so that case and missing
        // Units share one warning path.
        DRAROVEL_CSUnits units = (coordinateSystem as DRAROVEL_CSProjectedCoordinateSystem)?.Units;

        if (units == null)
        {
            logger?.Warn("[GetPrecisionAsync] Projected coordinate system units are null or the coordinate system is not projected.");
            return null;
        }

        // Type and factor come from the catalog entry found by EPSG, not from the coordinate
        // system's own Units object.
        DRAROVEL_CSUnits unit = DRAROVEL_Utils.CSUnitsList.ByEPSG(units.EPSG);

        if (unit == null)
        {
            logger?.Warn("[GetPrecision] Coordinate system unit is null.");
            return null;
        }

        // Example: with the default of 2 and a unit factor of 1 the result is 2.0; with a factor
        // of 0.3048 it is about 6.5617.
        return this.GetPrecisionInMeters(unit.UnitsType, unit.Factor, DEFAULT_METER_PRECISION);
    }

    private double? GetPrecisionInMeters(DRAROVEL_CSUnitsType unitType, double factor, double meters)
    {
        // Any unit type other than Linear returns null without logging.
        if (unitType != DRAROVEL_CSUnitsType.Linear)
        {
            return null;
        }

        return meters / factor;
    }
}
