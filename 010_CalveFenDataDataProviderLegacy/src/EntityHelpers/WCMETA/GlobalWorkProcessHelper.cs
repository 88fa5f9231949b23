/*
 * Supplies the shared WORKPROC mapping for GlobalWorkProcess models, adding nothing beyond passing
 * the logger to the base.
 */
using Microsoft.Extensions.Logging;
using CalveFen.Data.Model.Global;

namespace CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCMETA
{
    internal class GlobalWorkProcessHelper : WorkProcessHelper<GlobalWorkProcess>
    {
        public GlobalWorkProcessHelper(ILogger logger) : base(logger)
        {
        }
    }
}
