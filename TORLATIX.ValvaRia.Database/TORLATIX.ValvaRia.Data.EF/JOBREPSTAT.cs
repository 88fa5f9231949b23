// Generated from the JOBREPSTAT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBREPSTAT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBREPSTAT")]
    [Serializable]
    public partial class JOBREPSTAT : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JRS_PK
        {
            get { return _JRS_PK; }
            set
            {
                if (_JRS_PK != value)
                {
                    ReportPropertyChanging("JRS_PK");
                    _JRS_PK = value;
                    ReportPropertyChanged("JRS_PK");
                }
            }
        }
        private Guid _JRS_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JRS_JobRepPos_FK
        {
            get { return _JRS_JobRepPos_FK; }
            set
            {
                if (_JRS_JobRepPos_FK != value)
                {
                    ReportPropertyChanging("JRS_JobRepPos_FK");
                    _JRS_JobRepPos_FK = value;
                    ReportPropertyChanged("JRS_JobRepPos_FK");
                }
            }
        }
        private Guid _JRS_JobRepPos_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public int JRS_Status
        {
            get { return _JRS_Status; }
            set
            {
                if (_JRS_Status != value)
                {
                    ReportPropertyChanging("JRS_Status");
                    _JRS_Status = value;
                    ReportPropertyChanged("JRS_Status");
                }
            }
        }
        private int _JRS_Status;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JRS_Date
        {
            get { return _JRS_Date; }
            set
            {
                if (_JRS_Date != value)
                {
                    ReportPropertyChanging("JRS_Date");
                    _JRS_Date = value;
                    ReportPropertyChanged("JRS_Date");
                }
            }
        }
        private DateTime? _JRS_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JRS_Editor
        {
            get { return _JRS_Editor; }
            set
            {
                if (_JRS_Editor != value)
                {
                    ReportPropertyChanging("JRS_Editor");
                    _JRS_Editor = value;
                    ReportPropertyChanged("JRS_Editor");
                }
            }
        }
        private string _JRS_Editor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JRS_Memo
        {
            get { return _JRS_Memo; }
            set
            {
                if (_JRS_Memo != value)
                {
                    ReportPropertyChanging("JRS_Memo");
                    _JRS_Memo = value;
                    ReportPropertyChanged("JRS_Memo");
                }
            }
        }
        private string _JRS_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JRS_SortOrder
        {
            get { return _JRS_SortOrder; }
            set
            {
                if (_JRS_SortOrder != value)
                {
                    ReportPropertyChanging("JRS_SortOrder");
                    _JRS_SortOrder = value;
                    ReportPropertyChanged("JRS_SortOrder");
                }
            }
        }
        private int? _JRS_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JRS_SysData
        {
            get { return _JRS_SysData; }
            set
            {
                if (_JRS_SysData != value)
                {
                    ReportPropertyChanging("JRS_SysData");
                    _JRS_SysData = value;
                    ReportPropertyChanged("JRS_SysData");
                }
            }
        }
        private decimal? _JRS_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JRS_Deleted
        {
            get { return _JRS_Deleted; }
            set
            {
                if (_JRS_Deleted != value)
                {
                    ReportPropertyChanging("JRS_Deleted");
                    _JRS_Deleted = value;
                    ReportPropertyChanged("JRS_Deleted");
                }
            }
        }
        private DateTime? _JRS_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JRS_TimeStamp
        {
            get { return _JRS_TimeStamp; }
            set
            {
                if (_JRS_TimeStamp != value)
                {
                    ReportPropertyChanging("JRS_TimeStamp");
                    _JRS_TimeStamp = value;
                    ReportPropertyChanged("JRS_TimeStamp");
                }
            }
        }
        private DateTime? _JRS_TimeStamp;
    }
}
