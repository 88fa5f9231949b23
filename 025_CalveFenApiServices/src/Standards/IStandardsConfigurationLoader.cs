/*
 * Internal contract for the standards list: reading it, adding further standards, and reloading
 * it.
 */
using System.Collections.Generic;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.Services.Standards
{
    internal interface IStandardsConfigurationLoader
    {
        IReadOnlyList<ValvaRiaStandard> GetStandards();
        void AddStandards(IReadOnlyList<ValvaRiaStandard> standards);
        void Reload();
    }
}
