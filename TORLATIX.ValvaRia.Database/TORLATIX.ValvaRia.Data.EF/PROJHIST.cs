// Generated from the PROJHIST table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PROJHIST row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "PROJHIST")]
    [Serializable]
    public partial class PROJHIST : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid H_PK
        {
            get { return _H_PK; }
            set
            {
                if (_H_PK != value)
                {
                    ReportPropertyChanging("H_PK");
                    _H_PK = value;
                    ReportPropertyChanged("H_PK");
                }
            }
        }
        private Guid _H_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid H_Project_FK
        {
            get { return _H_Project_FK; }
            set
            {
                if (_H_Project_FK != value)
                {
                    ReportPropertyChanging("H_Project_FK");
                    _H_Project_FK = value;
                    ReportPropertyChanged("H_Project_FK");
                }
            }
        }
        private Guid _H_Project_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? H_TechAsst_REF
        {
            get { return _H_TechAsst_REF; }
            set
            {
                if (_H_TechAsst_REF != value)
                {
                    ReportPropertyChanging("H_TechAsst_REF");
                    _H_TechAsst_REF = value;
                    ReportPropertyChanged("H_TechAsst_REF");
                }
            }
        }
        private Guid? _H_TechAsst_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string H_Type
        {
            get { return _H_Type; }
            set
            {
                if (_H_Type != value)
                {
                    ReportPropertyChanging("H_Type");
                    _H_Type = value;
                    ReportPropertyChanged("H_Type");
                }
            }
        }
        private string _H_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string H_ShortText
        {
            get { return _H_ShortText; }
            set
            {
                if (_H_ShortText != value)
                {
                    ReportPropertyChanging("H_ShortText");
                    _H_ShortText = value;
                    ReportPropertyChanged("H_ShortText");
                }
            }
        }
        private string _H_ShortText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string H_Status
        {
            get { return _H_Status; }
            set
            {
                if (_H_Status != value)
                {
                    ReportPropertyChanging("H_Status");
                    _H_Status = value;
                    ReportPropertyChanged("H_Status");
                }
            }
        }
        private string _H_Status;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? H_EnteringDate
        {
            get { return _H_EnteringDate; }
            set
            {
                if (_H_EnteringDate != value)
                {
                    ReportPropertyChanging("H_EnteringDate");
                    _H_EnteringDate = value;
                    ReportPropertyChanged("H_EnteringDate");
                }
            }
        }
        private DateTime? _H_EnteringDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string H_PersonEntering
        {
            get { return _H_PersonEntering; }
            set
            {
                if (_H_PersonEntering != value)
                {
                    ReportPropertyChanging("H_PersonEntering");
                    _H_PersonEntering = value;
                    ReportPropertyChanged("H_PersonEntering");
                }
            }
        }
        private string _H_PersonEntering;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string H_Concerning
        {
            get { return _H_Concerning; }
            set
            {
                if (_H_Concerning != value)
                {
                    ReportPropertyChanging("H_Concerning");
                    _H_Concerning = value;
                    ReportPropertyChanged("H_Concerning");
                }
            }
        }
        private string _H_Concerning;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string H_Responsible
        {
            get { return _H_Responsible; }
            set
            {
                if (_H_Responsible != value)
                {
                    ReportPropertyChanging("H_Responsible");
                    _H_Responsible = value;
                    ReportPropertyChanged("H_Responsible");
                }
            }
        }
        private string _H_Responsible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? H_Contact_REF
        {
            get { return _H_Contact_REF; }
            set
            {
                if (_H_Contact_REF != value)
                {
                    ReportPropertyChanging("H_Contact_REF");
                    _H_Contact_REF = value;
                    ReportPropertyChanged("H_Contact_REF");
                }
            }
        }
        private Guid? _H_Contact_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string H_Memo
        {
            get { return _H_Memo; }
            set
            {
                if (_H_Memo != value)
                {
                    ReportPropertyChanging("H_Memo");
                    _H_Memo = value;
                    ReportPropertyChanged("H_Memo");
                }
            }
        }
        private string _H_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? H_ValidThrough
        {
            get { return _H_ValidThrough; }
            set
            {
                if (_H_ValidThrough != value)
                {
                    ReportPropertyChanging("H_ValidThrough");
                    _H_ValidThrough = value;
                    ReportPropertyChanged("H_ValidThrough");
                }
            }
        }
        private DateTime? _H_ValidThrough;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? H_SortOrder
        {
            get { return _H_SortOrder; }
            set
            {
                if (_H_SortOrder != value)
                {
                    ReportPropertyChanging("H_SortOrder");
                    _H_SortOrder = value;
                    ReportPropertyChanged("H_SortOrder");
                }
            }
        }
        private int? _H_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? H_SysData
        {
            get { return _H_SysData; }
            set
            {
                if (_H_SysData != value)
                {
                    ReportPropertyChanging("H_SysData");
                    _H_SysData = value;
                    ReportPropertyChanged("H_SysData");
                }
            }
        }
        private decimal? _H_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? H_Deleted
        {
            get { return _H_Deleted; }
            set
            {
                if (_H_Deleted != value)
                {
                    ReportPropertyChanging("H_Deleted");
                    _H_Deleted = value;
                    ReportPropertyChanged("H_Deleted");
                }
            }
        }
        private DateTime? _H_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? H_TimeStamp
        {
            get { return _H_TimeStamp; }
            set
            {
                if (_H_TimeStamp != value)
                {
                    ReportPropertyChanging("H_TimeStamp");
                    _H_TimeStamp = value;
                    ReportPropertyChanged("H_TimeStamp");
                }
            }
        }
        private DateTime? _H_TimeStamp;
    }
}
