/*
 * Contract for deriving a nullable precision value from a coordinate system.
 */
using LorlaRel.NDK;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.Geometry.Interfaces;

public interface IProjectUnitService
{
    double? GetPrecision(DRAROVEL_CSCoordinateSystem coordinateSystem, Logger logger = null);
}
