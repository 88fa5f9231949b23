/*
 * Declares the operator data contract: operator rows in a WCv2GridModelBindingList, column info
 * for edit or view mode, creation of a new operator row, and a refresh.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Operator;
using TORLATIX.Core.UI.Infrastructure;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces
{
    /// <summary>
    /// Interface for working with data for operators.
    /// </summary>
    internal interface IOperatorObjectModel
    {
        WCv2GridModelBindingList<OperatorRowModel> Operators { get; }

        IEnumerable<GridColumnInfo> GetOperatorColumnsInfo(bool edit);

        OperatorRowModel CreateNewOperator();

        void RefreshOperators();
    }
}
