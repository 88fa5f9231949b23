using System;

namespace ValvaRia.Measurement3D.Interfaces
{
    /// <summary>
    /// Reperesents the output of the window in which you can select which measurement should be the section shape.
    /// </summary>
    public class SelectMeasurementAsSectionShapeArgs
    {
        /// <summary>
        /// SectionInspection property, Is null is irrelevant, is TRUE distance cannot be measured (section is abonded), is FALSE distance can be measured
        /// </summary>
        public Boolean? IsAbandoned { get; set; }

        /// <summary>
        /// Boolean representing, whether the measured altitude at upstream node should be used
        /// </summary>
        public Boolean? UpperNodeConfirmed { get; set; }

        /// <summary>
        /// Override of ToString function for easier logging of the arguments
        /// </summary>
        /// <returns>String with argument values</returns>
        public override string ToString()
        {
            // Null values print as empty text, so an unset flag shows as "IsAbandoned=" in the
            // log.
            return $"IsAbandoned={IsAbandoned}, UpperNodeConfirmed={UpperNodeConfirmed}";
        }
    }
}
