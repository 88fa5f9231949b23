using TORLATIX.Core.Models.ValvaRiaDraw;
using System;
using System.Windows.Controls;
using ValvaRia.Draw.Extensions;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw
{
    /// <summary>
    /// Application menu command that replaces the current project with a new, empty one.
    /// </summary>
    public class NewProjectData : ApplicationMenuItemData
    {
        /// <summary>
        /// Construction used for the base class which inherits from ButtonDataBase so that we can have a 
        /// specific command to execute this code specifically
        /// </summary>
        public NewProjectData()
        {
            Command = new DelegateCommand<Grid>(CreateNewProjectAsync);
        }

        /// <summary>
        /// Creates a new project asynchronously, prompting to save any current unsaved changes first.
        /// </summary>
        /// <param name="grid">The grid element containing the canvas and background image.</param>
        private async void CreateNewProjectAsync(Grid grid)
        {
            // Open Save dialog if needed
            if (ProjectManager.ProjectIsNewOrModified(grid.GetCanvas()))
            {
                if (ProjectManager.ShowSaveMessageDialog(grid) == System.Windows.MessageBoxResult.Cancel) return;
            }

            // The returned status is stored for the rest of the UI to read.
            ViewModelData.ProjectStatus = await ProjectManager.CreateNewProjectAsync(grid.GetCanvas(), grid.GetBackgroundImage());
        }
    }
}
