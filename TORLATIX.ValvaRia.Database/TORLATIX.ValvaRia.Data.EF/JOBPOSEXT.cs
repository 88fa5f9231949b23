// Generated from the JOBPOSEXT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBPOSEXT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBPOSEXT")]
    [Serializable]
    public partial class JOBPOSEXT : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PE_PK
        {
            get { return _PE_PK; }
            set
            {
                if (_PE_PK != value)
                {
                    ReportPropertyChanging("PE_PK");
                    _PE_PK = value;
                    ReportPropertyChanged("PE_PK");
                }
            }
        }
        private Guid _PE_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid PE_JobPosition_FK
        {
            get { return _PE_JobPosition_FK; }
            set
            {
                if (_PE_JobPosition_FK != value)
                {
                    ReportPropertyChanging("PE_JobPosition_FK");
                    _PE_JobPosition_FK = value;
                    ReportPropertyChanged("PE_JobPosition_FK");
                }
            }
        }
        private Guid _PE_JobPosition_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PE_Type
        {
            get { return _PE_Type; }
            set
            {
                if (_PE_Type != value)
                {
                    ReportPropertyChanging("PE_Type");
                    _PE_Type = value;
                    ReportPropertyChanged("PE_Type");
                }
            }
        }
        private string _PE_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PE_Text
        {
            get { return _PE_Text; }
            set
            {
                if (_PE_Text != value)
                {
                    ReportPropertyChanging("PE_Text");
                    _PE_Text = value;
                    ReportPropertyChanged("PE_Text");
                }
            }
        }
        private string _PE_Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PE_From
        {
            get { return _PE_From; }
            set
            {
                if (_PE_From != value)
                {
                    ReportPropertyChanging("PE_From");
                    _PE_From = value;
                    ReportPropertyChanged("PE_From");
                }
            }
        }
        private decimal? _PE_From;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PE_To
        {
            get { return _PE_To; }
            set
            {
                if (_PE_To != value)
                {
                    ReportPropertyChanging("PE_To");
                    _PE_To = value;
                    ReportPropertyChanged("PE_To");
                }
            }
        }
        private decimal? _PE_To;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PE_SortOrder
        {
            get { return _PE_SortOrder; }
            set
            {
                if (_PE_SortOrder != value)
                {
                    ReportPropertyChanging("PE_SortOrder");
                    _PE_SortOrder = value;
                    ReportPropertyChanged("PE_SortOrder");
                }
            }
        }
        private int? _PE_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PE_SysData
        {
            get { return _PE_SysData; }
            set
            {
                if (_PE_SysData != value)
                {
                    ReportPropertyChanging("PE_SysData");
                    _PE_SysData = value;
                    ReportPropertyChanged("PE_SysData");
                }
            }
        }
        private decimal? _PE_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PE_Deleted
        {
            get { return _PE_Deleted; }
            set
            {
                if (_PE_Deleted != value)
                {
                    ReportPropertyChanging("PE_Deleted");
                    _PE_Deleted = value;
                    ReportPropertyChanged("PE_Deleted");
                }
            }
        }
        private DateTime? _PE_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PE_TimeStamp
        {
            get { return _PE_TimeStamp; }
            set
            {
                if (_PE_TimeStamp != value)
                {
                    ReportPropertyChanging("PE_TimeStamp");
                    _PE_TimeStamp = value;
                    ReportPropertyChanged("PE_TimeStamp");
                }
            }
        }
        private DateTime? _PE_TimeStamp;
    }
}
