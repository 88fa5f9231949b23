using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia
{
    public static class ObservationValueExtensions
    {
        /// <summary>Sets a column of an observation by its name (observations are entities).</summary>
        public static void SetValue(this IObservation observation, string propertyName, object value)
            => ((EntityObject)observation).SetValue(propertyName, value);
    }
}
