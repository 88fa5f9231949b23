// Generated from the METACLASS table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>METACLASS row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "METACLASS")]
    [Serializable]
    public partial class METACLASS : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid CLASS_PK
        {
            get { return _CLASS_PK; }
            set
            {
                if (_CLASS_PK != value)
                {
                    ReportPropertyChanging("CLASS_PK");
                    _CLASS_PK = value;
                    ReportPropertyChanged("CLASS_PK");
                }
            }
        }
        private Guid _CLASS_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid CLASS_Template_FK
        {
            get { return _CLASS_Template_FK; }
            set
            {
                if (_CLASS_Template_FK != value)
                {
                    ReportPropertyChanging("CLASS_Template_FK");
                    _CLASS_Template_FK = value;
                    ReportPropertyChanged("CLASS_Template_FK");
                }
            }
        }
        private Guid _CLASS_Template_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CLASS_Key
        {
            get { return _CLASS_Key; }
            set
            {
                if (_CLASS_Key != value)
                {
                    ReportPropertyChanging("CLASS_Key");
                    _CLASS_Key = value;
                    ReportPropertyChanged("CLASS_Key");
                }
            }
        }
        private string _CLASS_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CLASS_Type
        {
            get { return _CLASS_Type; }
            set
            {
                if (_CLASS_Type != value)
                {
                    ReportPropertyChanging("CLASS_Type");
                    _CLASS_Type = value;
                    ReportPropertyChanged("CLASS_Type");
                }
            }
        }
        private string _CLASS_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CLASS_NumberFrom
        {
            get { return _CLASS_NumberFrom; }
            set
            {
                if (_CLASS_NumberFrom != value)
                {
                    ReportPropertyChanging("CLASS_NumberFrom");
                    _CLASS_NumberFrom = value;
                    ReportPropertyChanged("CLASS_NumberFrom");
                }
            }
        }
        private decimal? _CLASS_NumberFrom;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CLASS_NumberTo
        {
            get { return _CLASS_NumberTo; }
            set
            {
                if (_CLASS_NumberTo != value)
                {
                    ReportPropertyChanging("CLASS_NumberTo");
                    _CLASS_NumberTo = value;
                    ReportPropertyChanged("CLASS_NumberTo");
                }
            }
        }
        private decimal? _CLASS_NumberTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CLASS_Description
        {
            get { return _CLASS_Description; }
            set
            {
                if (_CLASS_Description != value)
                {
                    ReportPropertyChanging("CLASS_Description");
                    _CLASS_Description = value;
                    ReportPropertyChanged("CLASS_Description");
                }
            }
        }
        private string _CLASS_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? CLASS_Color
        {
            get { return _CLASS_Color; }
            set
            {
                if (_CLASS_Color != value)
                {
                    ReportPropertyChanging("CLASS_Color");
                    _CLASS_Color = value;
                    ReportPropertyChanged("CLASS_Color");
                }
            }
        }
        private int? _CLASS_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CLASS_TextA
        {
            get { return _CLASS_TextA; }
            set
            {
                if (_CLASS_TextA != value)
                {
                    ReportPropertyChanging("CLASS_TextA");
                    _CLASS_TextA = value;
                    ReportPropertyChanged("CLASS_TextA");
                }
            }
        }
        private string _CLASS_TextA;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CLASS_TextB
        {
            get { return _CLASS_TextB; }
            set
            {
                if (_CLASS_TextB != value)
                {
                    ReportPropertyChanging("CLASS_TextB");
                    _CLASS_TextB = value;
                    ReportPropertyChanged("CLASS_TextB");
                }
            }
        }
        private string _CLASS_TextB;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? CLASS_ButtonColor
        {
            get { return _CLASS_ButtonColor; }
            set
            {
                if (_CLASS_ButtonColor != value)
                {
                    ReportPropertyChanging("CLASS_ButtonColor");
                    _CLASS_ButtonColor = value;
                    ReportPropertyChanged("CLASS_ButtonColor");
                }
            }
        }
        private int? _CLASS_ButtonColor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CLASS_ButtonCaption
        {
            get { return _CLASS_ButtonCaption; }
            set
            {
                if (_CLASS_ButtonCaption != value)
                {
                    ReportPropertyChanging("CLASS_ButtonCaption");
                    _CLASS_ButtonCaption = value;
                    ReportPropertyChanged("CLASS_ButtonCaption");
                }
            }
        }
        private string _CLASS_ButtonCaption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? CLASS_SortOrder
        {
            get { return _CLASS_SortOrder; }
            set
            {
                if (_CLASS_SortOrder != value)
                {
                    ReportPropertyChanging("CLASS_SortOrder");
                    _CLASS_SortOrder = value;
                    ReportPropertyChanged("CLASS_SortOrder");
                }
            }
        }
        private int? _CLASS_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CLASS_SysData
        {
            get { return _CLASS_SysData; }
            set
            {
                if (_CLASS_SysData != value)
                {
                    ReportPropertyChanging("CLASS_SysData");
                    _CLASS_SysData = value;
                    ReportPropertyChanged("CLASS_SysData");
                }
            }
        }
        private decimal? _CLASS_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? CLASS_Deleted
        {
            get { return _CLASS_Deleted; }
            set
            {
                if (_CLASS_Deleted != value)
                {
                    ReportPropertyChanging("CLASS_Deleted");
                    _CLASS_Deleted = value;
                    ReportPropertyChanged("CLASS_Deleted");
                }
            }
        }
        private DateTime? _CLASS_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? CLASS_TimeStamp
        {
            get { return _CLASS_TimeStamp; }
            set
            {
                if (_CLASS_TimeStamp != value)
                {
                    ReportPropertyChanging("CLASS_TimeStamp");
                    _CLASS_TimeStamp = value;
                    ReportPropertyChanged("CLASS_TimeStamp");
                }
            }
        }
        private DateTime? _CLASS_TimeStamp;
    }
}
