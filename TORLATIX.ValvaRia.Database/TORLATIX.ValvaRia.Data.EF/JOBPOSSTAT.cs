// Generated from the JOBPOSSTAT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBPOSSTAT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBPOSSTAT")]
    [Serializable]
    public partial class JOBPOSSTAT : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JPS_PK
        {
            get { return _JPS_PK; }
            set
            {
                if (_JPS_PK != value)
                {
                    ReportPropertyChanging("JPS_PK");
                    _JPS_PK = value;
                    ReportPropertyChanged("JPS_PK");
                }
            }
        }
        private Guid _JPS_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JPS_JobPosition_FK
        {
            get { return _JPS_JobPosition_FK; }
            set
            {
                if (_JPS_JobPosition_FK != value)
                {
                    ReportPropertyChanging("JPS_JobPosition_FK");
                    _JPS_JobPosition_FK = value;
                    ReportPropertyChanged("JPS_JobPosition_FK");
                }
            }
        }
        private Guid _JPS_JobPosition_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public int JPS_Status
        {
            get { return _JPS_Status; }
            set
            {
                if (_JPS_Status != value)
                {
                    ReportPropertyChanging("JPS_Status");
                    _JPS_Status = value;
                    ReportPropertyChanged("JPS_Status");
                }
            }
        }
        private int _JPS_Status;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JPS_Date
        {
            get { return _JPS_Date; }
            set
            {
                if (_JPS_Date != value)
                {
                    ReportPropertyChanging("JPS_Date");
                    _JPS_Date = value;
                    ReportPropertyChanged("JPS_Date");
                }
            }
        }
        private DateTime? _JPS_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JPS_Editor
        {
            get { return _JPS_Editor; }
            set
            {
                if (_JPS_Editor != value)
                {
                    ReportPropertyChanging("JPS_Editor");
                    _JPS_Editor = value;
                    ReportPropertyChanged("JPS_Editor");
                }
            }
        }
        private string _JPS_Editor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JPS_Memo
        {
            get { return _JPS_Memo; }
            set
            {
                if (_JPS_Memo != value)
                {
                    ReportPropertyChanging("JPS_Memo");
                    _JPS_Memo = value;
                    ReportPropertyChanged("JPS_Memo");
                }
            }
        }
        private string _JPS_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JPS_SortOrder
        {
            get { return _JPS_SortOrder; }
            set
            {
                if (_JPS_SortOrder != value)
                {
                    ReportPropertyChanging("JPS_SortOrder");
                    _JPS_SortOrder = value;
                    ReportPropertyChanged("JPS_SortOrder");
                }
            }
        }
        private int? _JPS_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JPS_SysData
        {
            get { return _JPS_SysData; }
            set
            {
                if (_JPS_SysData != value)
                {
                    ReportPropertyChanging("JPS_SysData");
                    _JPS_SysData = value;
                    ReportPropertyChanged("JPS_SysData");
                }
            }
        }
        private decimal? _JPS_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JPS_Deleted
        {
            get { return _JPS_Deleted; }
            set
            {
                if (_JPS_Deleted != value)
                {
                    ReportPropertyChanging("JPS_Deleted");
                    _JPS_Deleted = value;
                    ReportPropertyChanged("JPS_Deleted");
                }
            }
        }
        private DateTime? _JPS_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JPS_TimeStamp
        {
            get { return _JPS_TimeStamp; }
            set
            {
                if (_JPS_TimeStamp != value)
                {
                    ReportPropertyChanging("JPS_TimeStamp");
                    _JPS_TimeStamp = value;
                    ReportPropertyChanged("JPS_TimeStamp");
                }
            }
        }
        private DateTime? _JPS_TimeStamp;
    }
}
