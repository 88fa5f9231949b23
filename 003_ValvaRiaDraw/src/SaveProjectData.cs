using System.Windows.Controls;
using ValvaRia.Draw.Extensions;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw
{
    class SaveProjectData : ApplicationMenuItemData
    {
        /// <summary>
        /// Construction used for the base class which inherits from ButtonDataBase so that we can have a 
        /// specific command to execute this code specifically
        /// </summary>
        public SaveProjectData()
        {
            Command = new DelegateCommand<Grid>(FileSaveCommand);
        }

        /// <summary>
        /// Command callback for the Save Command.
        /// </summary>
        /// <param name="grid">Grid with the drawing on it.</param>
        private void FileSaveCommand(Grid grid)
        { 
            // The arguments are passed straight to ProjectManager.Save and are not interpreted
            // here.
            ProjectManager.Save(grid, null, false, true);
        }
    }
}
