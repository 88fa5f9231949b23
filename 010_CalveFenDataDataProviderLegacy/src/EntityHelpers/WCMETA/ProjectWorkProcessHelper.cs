/*
 * Supplies the shared WORKPROC mapping for ProjectWorkProcess models, adding nothing beyond
 * passing the logger to the base helper.
 */
using Microsoft.Extensions.Logging;
using CalveFen.Data.Model.Project.MasterData;

namespace CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCMETA
{
    internal class ProjectWorkProcessHelper : WorkProcessHelper<ProjectWorkProcess>
    {
        public ProjectWorkProcessHelper(ILogger logger) : base(logger)
        {
        }
    }
}
