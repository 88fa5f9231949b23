// Generated from the USRLIST table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRLIST row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRLIST")]
    [Serializable]
    public partial class USRLIST : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid LIST_PK
        {
            get { return _LIST_PK; }
            set
            {
                if (_LIST_PK != value)
                {
                    ReportPropertyChanging("LIST_PK");
                    _LIST_PK = value;
                    ReportPropertyChanged("LIST_PK");
                }
            }
        }
        private Guid _LIST_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LIST_Name
        {
            get { return _LIST_Name; }
            set
            {
                if (_LIST_Name != value)
                {
                    ReportPropertyChanging("LIST_Name");
                    _LIST_Name = value;
                    ReportPropertyChanged("LIST_Name");
                }
            }
        }
        private string _LIST_Name;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? LIST_Variant_REF
        {
            get { return _LIST_Variant_REF; }
            set
            {
                if (_LIST_Variant_REF != value)
                {
                    ReportPropertyChanging("LIST_Variant_REF");
                    _LIST_Variant_REF = value;
                    ReportPropertyChanged("LIST_Variant_REF");
                }
            }
        }
        private Guid? _LIST_Variant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? LIST_BasedOn_REF
        {
            get { return _LIST_BasedOn_REF; }
            set
            {
                if (_LIST_BasedOn_REF != value)
                {
                    ReportPropertyChanging("LIST_BasedOn_REF");
                    _LIST_BasedOn_REF = value;
                    ReportPropertyChanged("LIST_BasedOn_REF");
                }
            }
        }
        private Guid? _LIST_BasedOn_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LIST_Item
        {
            get { return _LIST_Item; }
            set
            {
                if (_LIST_Item != value)
                {
                    ReportPropertyChanging("LIST_Item");
                    _LIST_Item = value;
                    ReportPropertyChanged("LIST_Item");
                }
            }
        }
        private string _LIST_Item;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LIST_Caption
        {
            get { return _LIST_Caption; }
            set
            {
                if (_LIST_Caption != value)
                {
                    ReportPropertyChanging("LIST_Caption");
                    _LIST_Caption = value;
                    ReportPropertyChanged("LIST_Caption");
                }
            }
        }
        private string _LIST_Caption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LIST_Description
        {
            get { return _LIST_Description; }
            set
            {
                if (_LIST_Description != value)
                {
                    ReportPropertyChanging("LIST_Description");
                    _LIST_Description = value;
                    ReportPropertyChanged("LIST_Description");
                }
            }
        }
        private string _LIST_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? LIST_Comment
        {
            get { return _LIST_Comment; }
            set
            {
                if (_LIST_Comment != value)
                {
                    ReportPropertyChanging("LIST_Comment");
                    _LIST_Comment = value;
                    ReportPropertyChanged("LIST_Comment");
                }
            }
        }
        private bool? _LIST_Comment;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LIST_Internal
        {
            get { return _LIST_Internal; }
            set
            {
                if (_LIST_Internal != value)
                {
                    ReportPropertyChanging("LIST_Internal");
                    _LIST_Internal = value;
                    ReportPropertyChanged("LIST_Internal");
                }
            }
        }
        private string _LIST_Internal;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? LIST_Color
        {
            get { return _LIST_Color; }
            set
            {
                if (_LIST_Color != value)
                {
                    ReportPropertyChanging("LIST_Color");
                    _LIST_Color = value;
                    ReportPropertyChanged("LIST_Color");
                }
            }
        }
        private int? _LIST_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LIST_Icon_ID
        {
            get { return _LIST_Icon_ID; }
            set
            {
                if (_LIST_Icon_ID != value)
                {
                    ReportPropertyChanging("LIST_Icon_ID");
                    _LIST_Icon_ID = value;
                    ReportPropertyChanged("LIST_Icon_ID");
                }
            }
        }
        private string _LIST_Icon_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? LIST_SortOrder
        {
            get { return _LIST_SortOrder; }
            set
            {
                if (_LIST_SortOrder != value)
                {
                    ReportPropertyChanging("LIST_SortOrder");
                    _LIST_SortOrder = value;
                    ReportPropertyChanged("LIST_SortOrder");
                }
            }
        }
        private int? _LIST_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? LIST_SysData
        {
            get { return _LIST_SysData; }
            set
            {
                if (_LIST_SysData != value)
                {
                    ReportPropertyChanging("LIST_SysData");
                    _LIST_SysData = value;
                    ReportPropertyChanged("LIST_SysData");
                }
            }
        }
        private decimal? _LIST_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? LIST_Deleted
        {
            get { return _LIST_Deleted; }
            set
            {
                if (_LIST_Deleted != value)
                {
                    ReportPropertyChanging("LIST_Deleted");
                    _LIST_Deleted = value;
                    ReportPropertyChanged("LIST_Deleted");
                }
            }
        }
        private DateTime? _LIST_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? LIST_TimeStamp
        {
            get { return _LIST_TimeStamp; }
            set
            {
                if (_LIST_TimeStamp != value)
                {
                    ReportPropertyChanging("LIST_TimeStamp");
                    _LIST_TimeStamp = value;
                    ReportPropertyChanged("LIST_TimeStamp");
                }
            }
        }
        private DateTime? _LIST_TimeStamp;
    }
}
