/*
 * Binds ParticipantHelper to the project and global participant types; each class only passes its
 * logger on, so all mapping comes from ParticipantHelper.
 */
using Microsoft.Extensions.Logging;

using CalveFen.Data.Model.Global;
using CalveFen.Data.Model.Project.MasterData;

namespace CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCMETA;

internal class ProjectParticipantHelper : ParticipantHelper<ProjectParticipant>
{

    public ProjectParticipantHelper(ILogger logger) : base(logger)
    {
    }
}

internal class GlobalParticipantHelper : ParticipantHelper<GlobalParticipant>
{

    public GlobalParticipantHelper(ILogger logger) : base(logger)
    {
    }
}
