/*
 * Merges two 3D measurements of one section into a single new measurement and stores it.
 * CanExecute requires the license check to pass, exactly two measurements, neither already
 * combined, and the two measurements to end at different nodes of the section. Execute repeats
 * that check, and the strategy builds the combined geometry; by default that is the concatenation
 * strategy, which gets the optional GIS provider. The repository then persists the result under
 * the section key, and the returned id is kept in LastCreatedMeasurement.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension; // Point3D
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Commands
{
    /// <summary>
    /// Represents the combine measurements action for the 3D visualization,
    /// which directly executes database calls. The actual geometry/metadata
    /// composition is delegated to a pluggable strategy.
    /// </summary>
    internal class CombineMeasurementsCommand : ICommand
    {
        private readonly Section section;
        private readonly IEnumerable<TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D> measurements;
        private readonly IMeasurementRepository dbHandler;
        private readonly ICombineMeasurementStrategy combineMeasurementStrategy;
        private readonly ILicenseProvider licenseProvider;

        /// <summary>
        /// Id of the last created measurement.
        /// </summary>
        public Guid LastCreatedMeasurement = Guid.Empty;

        public CombineMeasurementsCommand(Section section,
                                          IEnumerable<TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D> measurements,
                                          IMeasurementRepository dbHandler,
                                          ILicenseProvider licenseProvider,
                                          IGisDataProvider gisDataProvider = null,
                                          ICombineMeasurementStrategy combineMeasurementStrategy = null)
        {
            this.measurements = measurements;
            this.section = section;
            this.dbHandler = dbHandler;
            this.combineMeasurementStrategy = combineMeasurementStrategy ?? new SimpleCombineMeasurementByConcatenationOfLines(gisDataProvider);
            this.licenseProvider = licenseProvider;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The parameter is ignored; a null license provider makes this false.
        /// </summary>
        public bool CanExecute(object o)
        {
            // With ValvaRiaDone2ndEditionAnd3D3Feature license, enables to combine two not yet combined
            // measurements which end at different nodes of the section.
            if (licenseProvider?.HasLicenseFor(1515) ?? false)
            {
                if (measurements.Count() == 2)
                {
                    // Maps each end of the section to the opposite end, so a backward
                    // measurement's start node must be one of the two ends for the lookups below.
                    var relativePoles = new Dictionary<Guid?, Guid?> {
                        { section.UpstreamNodeFK,   section.DownstreamNodeFK },
                        { section.DownstreamNodeFK, section.UpstreamNodeFK }
                    };

                    // A forward measurement is credited to its start node and a backward one to
                    // the opposite end. For example, on a section from U to D, a forward run from
                    // U gives U and a backward run starting at U gives D, so the two differ and
                    // can be combined.
                    var nodeForFirst = measurements.First().IsForward ? measurements.First().StartNodePK : relativePoles[measurements.First().StartNodePK];
                    var nodeForLast = measurements.Last().IsForward ? measurements.Last().StartNodePK : relativePoles[measurements.Last().StartNodePK];

                    if ((nodeForFirst != nodeForLast)
                    && !(measurements.Any(m => m.IsCombined)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void Execute(object o)
        {
            if (CanExecute(o))
            {
                // The order of the measurements matters: the default strategy appends the reversed
                // second line to the first.
                var combinedMeasurement = combineMeasurementStrategy.CombineMeasurements(section, measurements.First(), measurements.Last());

                LastCreatedMeasurement = dbHandler.AddMeasurementToDB(combinedMeasurement, section.Key);
            }
        }
    }
}
