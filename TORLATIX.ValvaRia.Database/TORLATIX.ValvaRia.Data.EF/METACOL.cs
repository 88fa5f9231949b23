// Generated from the METACOL table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>METACOL row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "METACOL")]
    [Serializable]
    public partial class METACOL : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MC_PK
        {
            get { return _MC_PK; }
            set
            {
                if (_MC_PK != value)
                {
                    ReportPropertyChanging("MC_PK");
                    _MC_PK = value;
                    ReportPropertyChanged("MC_PK");
                }
            }
        }
        private Guid _MC_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MC_TableDir_REF
        {
            get { return _MC_TableDir_REF; }
            set
            {
                if (_MC_TableDir_REF != value)
                {
                    ReportPropertyChanging("MC_TableDir_REF");
                    _MC_TableDir_REF = value;
                    ReportPropertyChanged("MC_TableDir_REF");
                }
            }
        }
        private Guid? _MC_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MC_Column
        {
            get { return _MC_Column; }
            set
            {
                if (_MC_Column != value)
                {
                    ReportPropertyChanging("MC_Column");
                    _MC_Column = value;
                    ReportPropertyChanged("MC_Column");
                }
            }
        }
        private string _MC_Column;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MC_IndexCol
        {
            get { return _MC_IndexCol; }
            set
            {
                if (_MC_IndexCol != value)
                {
                    ReportPropertyChanging("MC_IndexCol");
                    _MC_IndexCol = value;
                    ReportPropertyChanged("MC_IndexCol");
                }
            }
        }
        private string _MC_IndexCol;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MC_Caption
        {
            get { return _MC_Caption; }
            set
            {
                if (_MC_Caption != value)
                {
                    ReportPropertyChanging("MC_Caption");
                    _MC_Caption = value;
                    ReportPropertyChanged("MC_Caption");
                }
            }
        }
        private string _MC_Caption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MC_DisplayLength
        {
            get { return _MC_DisplayLength; }
            set
            {
                if (_MC_DisplayLength != value)
                {
                    ReportPropertyChanging("MC_DisplayLength");
                    _MC_DisplayLength = value;
                    ReportPropertyChanged("MC_DisplayLength");
                }
            }
        }
        private int? _MC_DisplayLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MC_ControlType
        {
            get { return _MC_ControlType; }
            set
            {
                if (_MC_ControlType != value)
                {
                    ReportPropertyChanging("MC_ControlType");
                    _MC_ControlType = value;
                    ReportPropertyChanged("MC_ControlType");
                }
            }
        }
        private string _MC_ControlType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? MC_Visible
        {
            get { return _MC_Visible; }
            set
            {
                if (_MC_Visible != value)
                {
                    ReportPropertyChanging("MC_Visible");
                    _MC_Visible = value;
                    ReportPropertyChanged("MC_Visible");
                }
            }
        }
        private bool? _MC_Visible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MC_SortOrder
        {
            get { return _MC_SortOrder; }
            set
            {
                if (_MC_SortOrder != value)
                {
                    ReportPropertyChanging("MC_SortOrder");
                    _MC_SortOrder = value;
                    ReportPropertyChanged("MC_SortOrder");
                }
            }
        }
        private int? _MC_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MC_SysData
        {
            get { return _MC_SysData; }
            set
            {
                if (_MC_SysData != value)
                {
                    ReportPropertyChanging("MC_SysData");
                    _MC_SysData = value;
                    ReportPropertyChanged("MC_SysData");
                }
            }
        }
        private decimal? _MC_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MC_Deleted
        {
            get { return _MC_Deleted; }
            set
            {
                if (_MC_Deleted != value)
                {
                    ReportPropertyChanging("MC_Deleted");
                    _MC_Deleted = value;
                    ReportPropertyChanged("MC_Deleted");
                }
            }
        }
        private DateTime? _MC_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MC_TimeStamp
        {
            get { return _MC_TimeStamp; }
            set
            {
                if (_MC_TimeStamp != value)
                {
                    ReportPropertyChanging("MC_TimeStamp");
                    _MC_TimeStamp = value;
                    ReportPropertyChanged("MC_TimeStamp");
                }
            }
        }
        private DateTime? _MC_TimeStamp;
    }
}
