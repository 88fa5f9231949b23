// Generated from the METATRASH table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>METATRASH row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "METATRASH")]
    [Serializable]
    public partial class METATRASH : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid T_PK
        {
            get { return _T_PK; }
            set
            {
                if (_T_PK != value)
                {
                    ReportPropertyChanging("T_PK");
                    _T_PK = value;
                    ReportPropertyChanged("T_PK");
                }
            }
        }
        private Guid _T_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string T_Type
        {
            get { return _T_Type; }
            set
            {
                if (_T_Type != value)
                {
                    ReportPropertyChanging("T_Type");
                    _T_Type = value;
                    ReportPropertyChanged("T_Type");
                }
            }
        }
        private string _T_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public DateTime T_UndoPoint
        {
            get { return _T_UndoPoint; }
            set
            {
                if (_T_UndoPoint != value)
                {
                    ReportPropertyChanging("T_UndoPoint");
                    _T_UndoPoint = value;
                    ReportPropertyChanged("T_UndoPoint");
                }
            }
        }
        private DateTime _T_UndoPoint;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string T_User
        {
            get { return _T_User; }
            set
            {
                if (_T_User != value)
                {
                    ReportPropertyChanging("T_User");
                    _T_User = value;
                    ReportPropertyChanged("T_User");
                }
            }
        }
        private string _T_User;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string T_Workstation
        {
            get { return _T_Workstation; }
            set
            {
                if (_T_Workstation != value)
                {
                    ReportPropertyChanging("T_Workstation");
                    _T_Workstation = value;
                    ReportPropertyChanged("T_Workstation");
                }
            }
        }
        private string _T_Workstation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string T_Memo
        {
            get { return _T_Memo; }
            set
            {
                if (_T_Memo != value)
                {
                    ReportPropertyChanging("T_Memo");
                    _T_Memo = value;
                    ReportPropertyChanged("T_Memo");
                }
            }
        }
        private string _T_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid T_TableDir_REF
        {
            get { return _T_TableDir_REF; }
            set
            {
                if (_T_TableDir_REF != value)
                {
                    ReportPropertyChanging("T_TableDir_REF");
                    _T_TableDir_REF = value;
                    ReportPropertyChanged("T_TableDir_REF");
                }
            }
        }
        private Guid _T_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid T_Record_REF
        {
            get { return _T_Record_REF; }
            set
            {
                if (_T_Record_REF != value)
                {
                    ReportPropertyChanging("T_Record_REF");
                    _T_Record_REF = value;
                    ReportPropertyChanged("T_Record_REF");
                }
            }
        }
        private Guid _T_Record_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? T_Reference_REF
        {
            get { return _T_Reference_REF; }
            set
            {
                if (_T_Reference_REF != value)
                {
                    ReportPropertyChanging("T_Reference_REF");
                    _T_Reference_REF = value;
                    ReportPropertyChanged("T_Reference_REF");
                }
            }
        }
        private Guid? _T_Reference_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string T_State
        {
            get { return _T_State; }
            set
            {
                if (_T_State != value)
                {
                    ReportPropertyChanging("T_State");
                    _T_State = value;
                    ReportPropertyChanged("T_State");
                }
            }
        }
        private string _T_State;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? T_SysData
        {
            get { return _T_SysData; }
            set
            {
                if (_T_SysData != value)
                {
                    ReportPropertyChanging("T_SysData");
                    _T_SysData = value;
                    ReportPropertyChanged("T_SysData");
                }
            }
        }
        private decimal? _T_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? T_TimeStamp
        {
            get { return _T_TimeStamp; }
            set
            {
                if (_T_TimeStamp != value)
                {
                    ReportPropertyChanging("T_TimeStamp");
                    _T_TimeStamp = value;
                    ReportPropertyChanged("T_TimeStamp");
                }
            }
        }
        private DateTime? _T_TimeStamp;
    }
}
