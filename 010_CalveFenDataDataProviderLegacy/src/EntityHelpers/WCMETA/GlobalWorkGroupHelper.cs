/*
 * Supplies the shared WORKGROUP mapping for GlobalWorkGroup models, adding nothing beyond passing
 * the logger to the base.
 */
using Microsoft.Extensions.Logging;
using CalveFen.Data.Model.Global;

namespace CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCMETA
{
    internal class GlobalWorkGroupHelper : WorkGroupHelper<GlobalWorkGroup>
    {
        public GlobalWorkGroupHelper(ILogger logger) : base(logger)
        {
        }
    }
}
