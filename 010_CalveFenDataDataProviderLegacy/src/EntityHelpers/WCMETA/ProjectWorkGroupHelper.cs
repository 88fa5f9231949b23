/*
 * Supplies the shared WORKGROUP mapping for ProjectWorkGroup models, adding nothing beyond passing
 * the logger to the base helper.
 */
using Microsoft.Extensions.Logging;
using CalveFen.Data.Model.Project.MasterData;

namespace CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCMETA
{
    internal class ProjectWorkGroupHelper : WorkGroupHelper<ProjectWorkGroup>
    {
        public ProjectWorkGroupHelper(ILogger logger) : base(logger)
        {
        }
    }
}
