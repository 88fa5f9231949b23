using Valvaria.Project;

namespace Valvaria.Merger.App.Services
{
    /// <summary>
    /// Opens a project in the main program: it is announced over the message port the same way as a
    /// merged project, so the main program registers it and refreshes its project list.
    /// </summary>
    internal class OpenProjectInVxService
    {
        private readonly VxIntegrationService _vxIntegrationService;

        public OpenProjectInVxService(VxIntegrationService vxIntegrationService)
        {
            _vxIntegrationService = vxIntegrationService;
        }

        public void OpenProject(IValvariaProject project)
        {
            if (project?.UserDatabase?.Address != null)
                _vxIntegrationService.SendMergingFinishedMessage(project.UserDatabase.Address);
        }
    }
}
