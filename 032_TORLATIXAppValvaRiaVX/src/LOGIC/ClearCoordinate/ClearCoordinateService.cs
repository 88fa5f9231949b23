/*
 * Turns a ClearCoordinateType flag set into handler runs and answers whether anything can be
 * cleared or reset. Execute clears sections and laterals first, then nodes, then observations. It
 * builds a new handler for each table and pipe type, because a handler keeps the conditions and
 * parameters it builds. The Is...Clearable queries build handlers the same way and call
 * IsClearable, which counts whole tables. Instances come only from Create.
 */
using TORLATIX.ValvaRia.Database;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate
{
    using TORLATIX.App.ValvaRia.VX.LOGIC.CoordinatesHandling.ClearCoordinatesHandlers;
    using TORLATIX.ValvaRia.Database.Filter;
    using System.Data.Entity;
    using System.Data.Entity.Validation;

    internal class ClearCoordinateService
    {
        private readonly UserDatabase _database;
        private VxFilter _filter;

        private ClearCoordinateService(UserDatabase database)
        {
            _database = database;
            _filter = VxFilterProvider.VxFilter as VxFilter;
        }

        public void Execute(ClearCoordinateType coordinateType)
        {
            // With no database the call does nothing; the handlers themselves read the current
            // project's database, not this field.
            if (_database == null)
            {
                return;
            }

            HandleSections(coordinateType);
            HandleNodes(coordinateType);
            HandleObservations(coordinateType);
        }

        /// <summary>
        /// Only node coordinates are reset, whichever flags are passed; the result is the row count
        /// reported by the update statements.
        /// </summary>
        public int ResetCoordinates(ClearCoordinateType coordinateType)
        {
            ResetToOriginalNodeCoordinateHandler resetToOriginalNodeCoordinateHandler = new ResetToOriginalNodeCoordinateHandler();

            /* Lateral and other entities are not implemented in reset state. */
            return resetToOriginalNodeCoordinateHandler.ResetCoordinates();
        }

        /// <summary>
        /// Flags combine, so Section | Lateral clears "SEC" sections and then "LAT" sections, each
        /// run also clearing their inspections.
        /// </summary>
        private void HandleSections(ClearCoordinateType coordinateType)
        {
            var reset = new List<string>();

            if (coordinateType.HasFlag(ClearCoordinateType.Section))
            {
                reset.Add("SEC");
            }

            if (coordinateType.HasFlag(ClearCoordinateType.Lateral))
            {
                reset.Add("LAT");
            }

            foreach (string pipeType in reset)
            {
                new SectionClearCoordinateHandler(pipeType)
                     .ClearCoordinates();
            }
        }
        private void HandleNodes(ClearCoordinateType coordinateType)
        {
            if (!coordinateType.HasFlag(ClearCoordinateType.Node))
            {
                return;
            }

            new NodeClearCoordinateHandler()
                     .ClearCoordinates();
        }
        /// <summary>
        /// Node observations have no pipe type. Section observations run once for "SEC" and once
        /// for "LAT", so each run uses its own filter and form.
        /// </summary>
        private void HandleObservations(ClearCoordinateType coordinateType)
        {
            if (!coordinateType.HasFlag(ClearCoordinateType.Observations))
            {
                return;
            }

            new ObsClearCoordinateHandler("NODOBS")
                     .ClearCoordinates();

            new ObsClearCoordinateHandler("SECOBS", "SEC")
                     .ClearCoordinates();

            new ObsClearCoordinateHandler("SECOBS", "LAT")
                     .ClearCoordinates();

        }

        public static ClearCoordinateService Create(UserDatabase database)
        {
            return new ClearCoordinateService(database);
        }

        public bool IsSectionCoordinateClearable()
        {
            return
                new SectionClearCoordinateHandler("SEC")
                    .IsClearable();
        }

        public bool IsLateralCoordinateClearable()
        {
            return
                new SectionClearCoordinateHandler("LAT")
                    .IsClearable();
        }

        public bool IsNodeCoordinateClearable()
        {
            return new NodeClearCoordinateHandler().IsClearable();
        }

        public bool IsNodeCoordinateResetable()
        {
            return new ResetToOriginalNodeCoordinateHandler().IsClearable();
        }

        /// <summary>
        /// Short-circuits, stopping at the first table that has a stored shape.
        /// </summary>
        public bool IsObservationCoordinateClearable()
        {
            return
                new ObsClearCoordinateHandler("NODOBS")
                        .IsClearable()
                ||
                new ObsClearCoordinateHandler("SECOBS", "SEC")
                        .IsClearable()
                ||
                    new ObsClearCoordinateHandler("SECOBS", "LAT")
                        .IsClearable();
        }

        /// <summary>
        /// Checks in the same order as Execute's groups and stops at the first true.
        /// </summary>
        public bool IsAnyCoordinateClearable()
        {
            return IsSectionCoordinateClearable() ||
                IsLateralCoordinateClearable() ||
                IsNodeCoordinateClearable() ||
                IsObservationCoordinateClearable();
        }

    }
}
