using TORLATIX.Core.UI;
using System;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// This interface is implemented by all containers which uses GridModelBindingList.
    /// Its goal is to enable changing internal grid property if it should and without external dependency.
    /// </summary>
    internal interface IGridContainerUser
    {
        #region Interface Methodsfirst

        /// <summary>
        /// Replaces internal grid with ne containers
        /// </summary>
        /// <param name="type">Type of object which has to be replaced</param>
        /// <param name="grid">New grid which will replace original one/</param>
        void RegisterGridContainer(Type type, GridContainer grid);

        /// <summary>
        /// Returns the grid container registered for the given data type, the counterpart of
        /// RegisterGridContainer keyed by the same Type.
        /// </summary>
        GridContainer GetGridContainer(Type dataType);

        #endregion
    }
}
