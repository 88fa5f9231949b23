// Generated from the USRVAR table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRVAR row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRVAR")]
    [Serializable]
    public partial class USRVAR : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid VAR_PK
        {
            get { return _VAR_PK; }
            set
            {
                if (_VAR_PK != value)
                {
                    ReportPropertyChanging("VAR_PK");
                    _VAR_PK = value;
                    ReportPropertyChanged("VAR_PK");
                }
            }
        }
        private Guid _VAR_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? VAR_Template_REF
        {
            get { return _VAR_Template_REF; }
            set
            {
                if (_VAR_Template_REF != value)
                {
                    ReportPropertyChanging("VAR_Template_REF");
                    _VAR_Template_REF = value;
                    ReportPropertyChanged("VAR_Template_REF");
                }
            }
        }
        private Guid? _VAR_Template_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string VAR_Key
        {
            get { return _VAR_Key; }
            set
            {
                if (_VAR_Key != value)
                {
                    ReportPropertyChanging("VAR_Key");
                    _VAR_Key = value;
                    ReportPropertyChanged("VAR_Key");
                }
            }
        }
        private string _VAR_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string VAR_Description
        {
            get { return _VAR_Description; }
            set
            {
                if (_VAR_Description != value)
                {
                    ReportPropertyChanging("VAR_Description");
                    _VAR_Description = value;
                    ReportPropertyChanged("VAR_Description");
                }
            }
        }
        private string _VAR_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? VAR_SortOrder
        {
            get { return _VAR_SortOrder; }
            set
            {
                if (_VAR_SortOrder != value)
                {
                    ReportPropertyChanging("VAR_SortOrder");
                    _VAR_SortOrder = value;
                    ReportPropertyChanged("VAR_SortOrder");
                }
            }
        }
        private int? _VAR_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? VAR_SysData
        {
            get { return _VAR_SysData; }
            set
            {
                if (_VAR_SysData != value)
                {
                    ReportPropertyChanging("VAR_SysData");
                    _VAR_SysData = value;
                    ReportPropertyChanged("VAR_SysData");
                }
            }
        }
        private decimal? _VAR_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? VAR_Deleted
        {
            get { return _VAR_Deleted; }
            set
            {
                if (_VAR_Deleted != value)
                {
                    ReportPropertyChanging("VAR_Deleted");
                    _VAR_Deleted = value;
                    ReportPropertyChanged("VAR_Deleted");
                }
            }
        }
        private DateTime? _VAR_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? VAR_TimeStamp
        {
            get { return _VAR_TimeStamp; }
            set
            {
                if (_VAR_TimeStamp != value)
                {
                    ReportPropertyChanging("VAR_TimeStamp");
                    _VAR_TimeStamp = value;
                    ReportPropertyChanged("VAR_TimeStamp");
                }
            }
        }
        private DateTime? _VAR_TimeStamp;
    }
}
