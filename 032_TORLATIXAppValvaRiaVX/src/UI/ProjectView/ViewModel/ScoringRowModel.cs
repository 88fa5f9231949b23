/*
 * Adapts a SECSTAT or NODSTAT record into a read-only grid row by forwarding each column read to
 * that record's bound-column lookup. Writes, updates and invalidation do nothing, and DataObject
 * is null.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core.UI.Model;
using TORLATIX.Core.UI.Infrastructure;
using System;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel
{
    internal class ScoringRowModel : IBaseGridRowModel
    {
        SECSTAT _secStats;
        NODSTAT _nodStats;
        public object DataObject => null;
        public Guid Id { get; }
        public bool IsClone => false;
        public ScoringRowModel()
        {
        }
        public ScoringRowModel(SECSTAT secStats)
        {
            _secStats = secStats;
        }
        public ScoringRowModel(NODSTAT nodStats)
        {
            _nodStats = nodStats;
        }
        public object GetValue(GridColumnInfo column)
        {
            // SECSTAT is checked first. A row built with the parameterless constructor holds
            // neither record, so it returns null for every column.
            if (_secStats != null)
            {
                return _secStats.GetValue(column.BoundColumn);
            }
            if (_nodStats != null)
            {
                return _nodStats.GetValue(column.BoundColumn);
            }
            return null;
        }
        public void Invalidate()
        {

        }
        public void SetValue(GridColumnInfo column, object value)
        {
        }
        public void Update(object dataObject)
        {
        }
    }
}
