// Generated from the USRTPL table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRTPL row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRTPL")]
    [Serializable]
    public partial class USRTPL : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid TPL_PK
        {
            get { return _TPL_PK; }
            set
            {
                if (_TPL_PK != value)
                {
                    ReportPropertyChanging("TPL_PK");
                    _TPL_PK = value;
                    ReportPropertyChanged("TPL_PK");
                }
            }
        }
        private Guid _TPL_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TPL_Catalog_REF
        {
            get { return _TPL_Catalog_REF; }
            set
            {
                if (_TPL_Catalog_REF != value)
                {
                    ReportPropertyChanging("TPL_Catalog_REF");
                    _TPL_Catalog_REF = value;
                    ReportPropertyChanged("TPL_Catalog_REF");
                }
            }
        }
        private Guid? _TPL_Catalog_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TPL_BasedOn_REF
        {
            get { return _TPL_BasedOn_REF; }
            set
            {
                if (_TPL_BasedOn_REF != value)
                {
                    ReportPropertyChanging("TPL_BasedOn_REF");
                    _TPL_BasedOn_REF = value;
                    ReportPropertyChanged("TPL_BasedOn_REF");
                }
            }
        }
        private Guid? _TPL_BasedOn_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_Key
        {
            get { return _TPL_Key; }
            set
            {
                if (_TPL_Key != value)
                {
                    ReportPropertyChanging("TPL_Key");
                    _TPL_Key = value;
                    ReportPropertyChanged("TPL_Key");
                }
            }
        }
        private string _TPL_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_Type
        {
            get { return _TPL_Type; }
            set
            {
                if (_TPL_Type != value)
                {
                    ReportPropertyChanging("TPL_Type");
                    _TPL_Type = value;
                    ReportPropertyChanged("TPL_Type");
                }
            }
        }
        private string _TPL_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_Description
        {
            get { return _TPL_Description; }
            set
            {
                if (_TPL_Description != value)
                {
                    ReportPropertyChanging("TPL_Description");
                    _TPL_Description = value;
                    ReportPropertyChanged("TPL_Description");
                }
            }
        }
        private string _TPL_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_Version
        {
            get { return _TPL_Version; }
            set
            {
                if (_TPL_Version != value)
                {
                    ReportPropertyChanging("TPL_Version");
                    _TPL_Version = value;
                    ReportPropertyChanged("TPL_Version");
                }
            }
        }
        private string _TPL_Version;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_Unit
        {
            get { return _TPL_Unit; }
            set
            {
                if (_TPL_Unit != value)
                {
                    ReportPropertyChanging("TPL_Unit");
                    _TPL_Unit = value;
                    ReportPropertyChanged("TPL_Unit");
                }
            }
        }
        private string _TPL_Unit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultOSD
        {
            get { return _TPL_DefaultOSD; }
            set
            {
                if (_TPL_DefaultOSD != value)
                {
                    ReportPropertyChanging("TPL_DefaultOSD");
                    _TPL_DefaultOSD = value;
                    ReportPropertyChanged("TPL_DefaultOSD");
                }
            }
        }
        private string _TPL_DefaultOSD;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? TPL_Editable
        {
            get { return _TPL_Editable; }
            set
            {
                if (_TPL_Editable != value)
                {
                    ReportPropertyChanging("TPL_Editable");
                    _TPL_Editable = value;
                    ReportPropertyChanged("TPL_Editable");
                }
            }
        }
        private bool? _TPL_Editable;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? TPL_Updatable
        {
            get { return _TPL_Updatable; }
            set
            {
                if (_TPL_Updatable != value)
                {
                    ReportPropertyChanging("TPL_Updatable");
                    _TPL_Updatable = value;
                    ReportPropertyChanged("TPL_Updatable");
                }
            }
        }
        private bool? _TPL_Updatable;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TPL_InstallDate
        {
            get { return _TPL_InstallDate; }
            set
            {
                if (_TPL_InstallDate != value)
                {
                    ReportPropertyChanging("TPL_InstallDate");
                    _TPL_InstallDate = value;
                    ReportPropertyChanged("TPL_InstallDate");
                }
            }
        }
        private DateTime? _TPL_InstallDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_InstallUser
        {
            get { return _TPL_InstallUser; }
            set
            {
                if (_TPL_InstallUser != value)
                {
                    ReportPropertyChanging("TPL_InstallUser");
                    _TPL_InstallUser = value;
                    ReportPropertyChanged("TPL_InstallUser");
                }
            }
        }
        private string _TPL_InstallUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TPL_UpdateDate
        {
            get { return _TPL_UpdateDate; }
            set
            {
                if (_TPL_UpdateDate != value)
                {
                    ReportPropertyChanging("TPL_UpdateDate");
                    _TPL_UpdateDate = value;
                    ReportPropertyChanged("TPL_UpdateDate");
                }
            }
        }
        private DateTime? _TPL_UpdateDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_UpdateUser
        {
            get { return _TPL_UpdateUser; }
            set
            {
                if (_TPL_UpdateUser != value)
                {
                    ReportPropertyChanging("TPL_UpdateUser");
                    _TPL_UpdateUser = value;
                    ReportPropertyChanged("TPL_UpdateUser");
                }
            }
        }
        private string _TPL_UpdateUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_ListNamePrefix
        {
            get { return _TPL_ListNamePrefix; }
            set
            {
                if (_TPL_ListNamePrefix != value)
                {
                    ReportPropertyChanging("TPL_ListNamePrefix");
                    _TPL_ListNamePrefix = value;
                    ReportPropertyChanged("TPL_ListNamePrefix");
                }
            }
        }
        private string _TPL_ListNamePrefix;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_VariantNamePrefix
        {
            get { return _TPL_VariantNamePrefix; }
            set
            {
                if (_TPL_VariantNamePrefix != value)
                {
                    ReportPropertyChanging("TPL_VariantNamePrefix");
                    _TPL_VariantNamePrefix = value;
                    ReportPropertyChanged("TPL_VariantNamePrefix");
                }
            }
        }
        private string _TPL_VariantNamePrefix;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultResourcePath
        {
            get { return _TPL_DefaultResourcePath; }
            set
            {
                if (_TPL_DefaultResourcePath != value)
                {
                    ReportPropertyChanging("TPL_DefaultResourcePath");
                    _TPL_DefaultResourcePath = value;
                    ReportPropertyChanged("TPL_DefaultResourcePath");
                }
            }
        }
        private string _TPL_DefaultResourcePath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultSymbolPath
        {
            get { return _TPL_DefaultSymbolPath; }
            set
            {
                if (_TPL_DefaultSymbolPath != value)
                {
                    ReportPropertyChanging("TPL_DefaultSymbolPath");
                    _TPL_DefaultSymbolPath = value;
                    ReportPropertyChanged("TPL_DefaultSymbolPath");
                }
            }
        }
        private string _TPL_DefaultSymbolPath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultSecSymbolField
        {
            get { return _TPL_DefaultSecSymbolField; }
            set
            {
                if (_TPL_DefaultSecSymbolField != value)
                {
                    ReportPropertyChanging("TPL_DefaultSecSymbolField");
                    _TPL_DefaultSecSymbolField = value;
                    ReportPropertyChanged("TPL_DefaultSecSymbolField");
                }
            }
        }
        private string _TPL_DefaultSecSymbolField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultNodSymbolField
        {
            get { return _TPL_DefaultNodSymbolField; }
            set
            {
                if (_TPL_DefaultNodSymbolField != value)
                {
                    ReportPropertyChanging("TPL_DefaultNodSymbolField");
                    _TPL_DefaultNodSymbolField = value;
                    ReportPropertyChanged("TPL_DefaultNodSymbolField");
                }
            }
        }
        private string _TPL_DefaultNodSymbolField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultLatSymbolField
        {
            get { return _TPL_DefaultLatSymbolField; }
            set
            {
                if (_TPL_DefaultLatSymbolField != value)
                {
                    ReportPropertyChanging("TPL_DefaultLatSymbolField");
                    _TPL_DefaultLatSymbolField = value;
                    ReportPropertyChanged("TPL_DefaultLatSymbolField");
                }
            }
        }
        private string _TPL_DefaultLatSymbolField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultSecClassName
        {
            get { return _TPL_DefaultSecClassName; }
            set
            {
                if (_TPL_DefaultSecClassName != value)
                {
                    ReportPropertyChanging("TPL_DefaultSecClassName");
                    _TPL_DefaultSecClassName = value;
                    ReportPropertyChanged("TPL_DefaultSecClassName");
                }
            }
        }
        private string _TPL_DefaultSecClassName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultSecClassField
        {
            get { return _TPL_DefaultSecClassField; }
            set
            {
                if (_TPL_DefaultSecClassField != value)
                {
                    ReportPropertyChanging("TPL_DefaultSecClassField");
                    _TPL_DefaultSecClassField = value;
                    ReportPropertyChanged("TPL_DefaultSecClassField");
                }
            }
        }
        private string _TPL_DefaultSecClassField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultNodClassName
        {
            get { return _TPL_DefaultNodClassName; }
            set
            {
                if (_TPL_DefaultNodClassName != value)
                {
                    ReportPropertyChanging("TPL_DefaultNodClassName");
                    _TPL_DefaultNodClassName = value;
                    ReportPropertyChanged("TPL_DefaultNodClassName");
                }
            }
        }
        private string _TPL_DefaultNodClassName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultNodClassField
        {
            get { return _TPL_DefaultNodClassField; }
            set
            {
                if (_TPL_DefaultNodClassField != value)
                {
                    ReportPropertyChanging("TPL_DefaultNodClassField");
                    _TPL_DefaultNodClassField = value;
                    ReportPropertyChanged("TPL_DefaultNodClassField");
                }
            }
        }
        private string _TPL_DefaultNodClassField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultLatClassName
        {
            get { return _TPL_DefaultLatClassName; }
            set
            {
                if (_TPL_DefaultLatClassName != value)
                {
                    ReportPropertyChanging("TPL_DefaultLatClassName");
                    _TPL_DefaultLatClassName = value;
                    ReportPropertyChanged("TPL_DefaultLatClassName");
                }
            }
        }
        private string _TPL_DefaultLatClassName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultLatClassField
        {
            get { return _TPL_DefaultLatClassField; }
            set
            {
                if (_TPL_DefaultLatClassField != value)
                {
                    ReportPropertyChanging("TPL_DefaultLatClassField");
                    _TPL_DefaultLatClassField = value;
                    ReportPropertyChanged("TPL_DefaultLatClassField");
                }
            }
        }
        private string _TPL_DefaultLatClassField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultSecRehabName
        {
            get { return _TPL_DefaultSecRehabName; }
            set
            {
                if (_TPL_DefaultSecRehabName != value)
                {
                    ReportPropertyChanging("TPL_DefaultSecRehabName");
                    _TPL_DefaultSecRehabName = value;
                    ReportPropertyChanged("TPL_DefaultSecRehabName");
                }
            }
        }
        private string _TPL_DefaultSecRehabName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultSecRehabField
        {
            get { return _TPL_DefaultSecRehabField; }
            set
            {
                if (_TPL_DefaultSecRehabField != value)
                {
                    ReportPropertyChanging("TPL_DefaultSecRehabField");
                    _TPL_DefaultSecRehabField = value;
                    ReportPropertyChanged("TPL_DefaultSecRehabField");
                }
            }
        }
        private string _TPL_DefaultSecRehabField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultNodRehabName
        {
            get { return _TPL_DefaultNodRehabName; }
            set
            {
                if (_TPL_DefaultNodRehabName != value)
                {
                    ReportPropertyChanging("TPL_DefaultNodRehabName");
                    _TPL_DefaultNodRehabName = value;
                    ReportPropertyChanged("TPL_DefaultNodRehabName");
                }
            }
        }
        private string _TPL_DefaultNodRehabName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultNodRehabField
        {
            get { return _TPL_DefaultNodRehabField; }
            set
            {
                if (_TPL_DefaultNodRehabField != value)
                {
                    ReportPropertyChanging("TPL_DefaultNodRehabField");
                    _TPL_DefaultNodRehabField = value;
                    ReportPropertyChanged("TPL_DefaultNodRehabField");
                }
            }
        }
        private string _TPL_DefaultNodRehabField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultLatRehabName
        {
            get { return _TPL_DefaultLatRehabName; }
            set
            {
                if (_TPL_DefaultLatRehabName != value)
                {
                    ReportPropertyChanging("TPL_DefaultLatRehabName");
                    _TPL_DefaultLatRehabName = value;
                    ReportPropertyChanged("TPL_DefaultLatRehabName");
                }
            }
        }
        private string _TPL_DefaultLatRehabName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultLatRehabField
        {
            get { return _TPL_DefaultLatRehabField; }
            set
            {
                if (_TPL_DefaultLatRehabField != value)
                {
                    ReportPropertyChanging("TPL_DefaultLatRehabField");
                    _TPL_DefaultLatRehabField = value;
                    ReportPropertyChanged("TPL_DefaultLatRehabField");
                }
            }
        }
        private string _TPL_DefaultLatRehabField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultSecColorField
        {
            get { return _TPL_DefaultSecColorField; }
            set
            {
                if (_TPL_DefaultSecColorField != value)
                {
                    ReportPropertyChanging("TPL_DefaultSecColorField");
                    _TPL_DefaultSecColorField = value;
                    ReportPropertyChanged("TPL_DefaultSecColorField");
                }
            }
        }
        private string _TPL_DefaultSecColorField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultNodColorField
        {
            get { return _TPL_DefaultNodColorField; }
            set
            {
                if (_TPL_DefaultNodColorField != value)
                {
                    ReportPropertyChanging("TPL_DefaultNodColorField");
                    _TPL_DefaultNodColorField = value;
                    ReportPropertyChanged("TPL_DefaultNodColorField");
                }
            }
        }
        private string _TPL_DefaultNodColorField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultLatColorField
        {
            get { return _TPL_DefaultLatColorField; }
            set
            {
                if (_TPL_DefaultLatColorField != value)
                {
                    ReportPropertyChanging("TPL_DefaultLatColorField");
                    _TPL_DefaultLatColorField = value;
                    ReportPropertyChanged("TPL_DefaultLatColorField");
                }
            }
        }
        private string _TPL_DefaultLatColorField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_ImportMap
        {
            get { return _TPL_ImportMap; }
            set
            {
                if (_TPL_ImportMap != value)
                {
                    ReportPropertyChanging("TPL_ImportMap");
                    _TPL_ImportMap = value;
                    ReportPropertyChanged("TPL_ImportMap");
                }
            }
        }
        private string _TPL_ImportMap;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_ExportMap
        {
            get { return _TPL_ExportMap; }
            set
            {
                if (_TPL_ExportMap != value)
                {
                    ReportPropertyChanging("TPL_ExportMap");
                    _TPL_ExportMap = value;
                    ReportPropertyChanged("TPL_ExportMap");
                }
            }
        }
        private string _TPL_ExportMap;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TPL_SortOrder
        {
            get { return _TPL_SortOrder; }
            set
            {
                if (_TPL_SortOrder != value)
                {
                    ReportPropertyChanging("TPL_SortOrder");
                    _TPL_SortOrder = value;
                    ReportPropertyChanged("TPL_SortOrder");
                }
            }
        }
        private int? _TPL_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TPL_SysData
        {
            get { return _TPL_SysData; }
            set
            {
                if (_TPL_SysData != value)
                {
                    ReportPropertyChanging("TPL_SysData");
                    _TPL_SysData = value;
                    ReportPropertyChanged("TPL_SysData");
                }
            }
        }
        private decimal? _TPL_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TPL_Deleted
        {
            get { return _TPL_Deleted; }
            set
            {
                if (_TPL_Deleted != value)
                {
                    ReportPropertyChanging("TPL_Deleted");
                    _TPL_Deleted = value;
                    ReportPropertyChanged("TPL_Deleted");
                }
            }
        }
        private DateTime? _TPL_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TPL_TimeStamp
        {
            get { return _TPL_TimeStamp; }
            set
            {
                if (_TPL_TimeStamp != value)
                {
                    ReportPropertyChanging("TPL_TimeStamp");
                    _TPL_TimeStamp = value;
                    ReportPropertyChanged("TPL_TimeStamp");
                }
            }
        }
        private DateTime? _TPL_TimeStamp;
    }
}
