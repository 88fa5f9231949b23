// Generated from the JOBINVCOST table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBINVCOST row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBINVCOST")]
    [Serializable]
    public partial class JOBINVCOST : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid COST_PK
        {
            get { return _COST_PK; }
            set
            {
                if (_COST_PK != value)
                {
                    ReportPropertyChanging("COST_PK");
                    _COST_PK = value;
                    ReportPropertyChanged("COST_PK");
                }
            }
        }
        private Guid _COST_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid COST_JobInvPos_FK
        {
            get { return _COST_JobInvPos_FK; }
            set
            {
                if (_COST_JobInvPos_FK != value)
                {
                    ReportPropertyChanging("COST_JobInvPos_FK");
                    _COST_JobInvPos_FK = value;
                    ReportPropertyChanged("COST_JobInvPos_FK");
                }
            }
        }
        private Guid _COST_JobInvPos_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Key
        {
            get { return _COST_Key; }
            set
            {
                if (_COST_Key != value)
                {
                    ReportPropertyChanging("COST_Key");
                    _COST_Key = value;
                    ReportPropertyChanged("COST_Key");
                }
            }
        }
        private string _COST_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Type
        {
            get { return _COST_Type; }
            set
            {
                if (_COST_Type != value)
                {
                    ReportPropertyChanging("COST_Type");
                    _COST_Type = value;
                    ReportPropertyChanged("COST_Type");
                }
            }
        }
        private string _COST_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Position
        {
            get { return _COST_Position; }
            set
            {
                if (_COST_Position != value)
                {
                    ReportPropertyChanging("COST_Position");
                    _COST_Position = value;
                    ReportPropertyChanged("COST_Position");
                }
            }
        }
        private string _COST_Position;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_ProductGroup
        {
            get { return _COST_ProductGroup; }
            set
            {
                if (_COST_ProductGroup != value)
                {
                    ReportPropertyChanging("COST_ProductGroup");
                    _COST_ProductGroup = value;
                    ReportPropertyChanged("COST_ProductGroup");
                }
            }
        }
        private string _COST_ProductGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_ItemNo
        {
            get { return _COST_ItemNo; }
            set
            {
                if (_COST_ItemNo != value)
                {
                    ReportPropertyChanging("COST_ItemNo");
                    _COST_ItemNo = value;
                    ReportPropertyChanged("COST_ItemNo");
                }
            }
        }
        private string _COST_ItemNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Text1
        {
            get { return _COST_Text1; }
            set
            {
                if (_COST_Text1 != value)
                {
                    ReportPropertyChanging("COST_Text1");
                    _COST_Text1 = value;
                    ReportPropertyChanged("COST_Text1");
                }
            }
        }
        private string _COST_Text1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Text2
        {
            get { return _COST_Text2; }
            set
            {
                if (_COST_Text2 != value)
                {
                    ReportPropertyChanging("COST_Text2");
                    _COST_Text2 = value;
                    ReportPropertyChanged("COST_Text2");
                }
            }
        }
        private string _COST_Text2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Text3
        {
            get { return _COST_Text3; }
            set
            {
                if (_COST_Text3 != value)
                {
                    ReportPropertyChanging("COST_Text3");
                    _COST_Text3 = value;
                    ReportPropertyChanged("COST_Text3");
                }
            }
        }
        private string _COST_Text3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_PurchasePrice
        {
            get { return _COST_PurchasePrice; }
            set
            {
                if (_COST_PurchasePrice != value)
                {
                    ReportPropertyChanging("COST_PurchasePrice");
                    _COST_PurchasePrice = value;
                    ReportPropertyChanged("COST_PurchasePrice");
                }
            }
        }
        private decimal? _COST_PurchasePrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_PurchaseDate
        {
            get { return _COST_PurchaseDate; }
            set
            {
                if (_COST_PurchaseDate != value)
                {
                    ReportPropertyChanging("COST_PurchaseDate");
                    _COST_PurchaseDate = value;
                    ReportPropertyChanged("COST_PurchaseDate");
                }
            }
        }
        private DateTime? _COST_PurchaseDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Quantity1
        {
            get { return _COST_Quantity1; }
            set
            {
                if (_COST_Quantity1 != value)
                {
                    ReportPropertyChanging("COST_Quantity1");
                    _COST_Quantity1 = value;
                    ReportPropertyChanged("COST_Quantity1");
                }
            }
        }
        private decimal? _COST_Quantity1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Quantity2
        {
            get { return _COST_Quantity2; }
            set
            {
                if (_COST_Quantity2 != value)
                {
                    ReportPropertyChanging("COST_Quantity2");
                    _COST_Quantity2 = value;
                    ReportPropertyChanged("COST_Quantity2");
                }
            }
        }
        private decimal? _COST_Quantity2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Unit
        {
            get { return _COST_Unit; }
            set
            {
                if (_COST_Unit != value)
                {
                    ReportPropertyChanging("COST_Unit");
                    _COST_Unit = value;
                    ReportPropertyChanged("COST_Unit");
                }
            }
        }
        private string _COST_Unit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Price1
        {
            get { return _COST_Price1; }
            set
            {
                if (_COST_Price1 != value)
                {
                    ReportPropertyChanging("COST_Price1");
                    _COST_Price1 = value;
                    ReportPropertyChanged("COST_Price1");
                }
            }
        }
        private decimal? _COST_Price1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Price2
        {
            get { return _COST_Price2; }
            set
            {
                if (_COST_Price2 != value)
                {
                    ReportPropertyChanging("COST_Price2");
                    _COST_Price2 = value;
                    ReportPropertyChanged("COST_Price2");
                }
            }
        }
        private decimal? _COST_Price2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_VATRate
        {
            get { return _COST_VATRate; }
            set
            {
                if (_COST_VATRate != value)
                {
                    ReportPropertyChanging("COST_VATRate");
                    _COST_VATRate = value;
                    ReportPropertyChanged("COST_VATRate");
                }
            }
        }
        private decimal? _COST_VATRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Status
        {
            get { return _COST_Status; }
            set
            {
                if (_COST_Status != value)
                {
                    ReportPropertyChanging("COST_Status");
                    _COST_Status = value;
                    ReportPropertyChanged("COST_Status");
                }
            }
        }
        private string _COST_Status;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Discount
        {
            get { return _COST_Discount; }
            set
            {
                if (_COST_Discount != value)
                {
                    ReportPropertyChanging("COST_Discount");
                    _COST_Discount = value;
                    ReportPropertyChanged("COST_Discount");
                }
            }
        }
        private decimal? _COST_Discount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COST_FixedPrice
        {
            get { return _COST_FixedPrice; }
            set
            {
                if (_COST_FixedPrice != value)
                {
                    ReportPropertyChanging("COST_FixedPrice");
                    _COST_FixedPrice = value;
                    ReportPropertyChanged("COST_FixedPrice");
                }
            }
        }
        private bool? _COST_FixedPrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COST_WithEasyOfUse
        {
            get { return _COST_WithEasyOfUse; }
            set
            {
                if (_COST_WithEasyOfUse != value)
                {
                    ReportPropertyChanging("COST_WithEasyOfUse");
                    _COST_WithEasyOfUse = value;
                    ReportPropertyChanged("COST_WithEasyOfUse");
                }
            }
        }
        private bool? _COST_WithEasyOfUse;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COST_CarriagePaid
        {
            get { return _COST_CarriagePaid; }
            set
            {
                if (_COST_CarriagePaid != value)
                {
                    ReportPropertyChanging("COST_CarriagePaid");
                    _COST_CarriagePaid = value;
                    ReportPropertyChanged("COST_CarriagePaid");
                }
            }
        }
        private bool? _COST_CarriagePaid;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_RevenueAccount
        {
            get { return _COST_RevenueAccount; }
            set
            {
                if (_COST_RevenueAccount != value)
                {
                    ReportPropertyChanging("COST_RevenueAccount");
                    _COST_RevenueAccount = value;
                    ReportPropertyChanged("COST_RevenueAccount");
                }
            }
        }
        private string _COST_RevenueAccount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_RevenuePrice
        {
            get { return _COST_RevenuePrice; }
            set
            {
                if (_COST_RevenuePrice != value)
                {
                    ReportPropertyChanging("COST_RevenuePrice");
                    _COST_RevenuePrice = value;
                    ReportPropertyChanged("COST_RevenuePrice");
                }
            }
        }
        private decimal? _COST_RevenuePrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_RevenueMargin
        {
            get { return _COST_RevenueMargin; }
            set
            {
                if (_COST_RevenueMargin != value)
                {
                    ReportPropertyChanging("COST_RevenueMargin");
                    _COST_RevenueMargin = value;
                    ReportPropertyChanged("COST_RevenueMargin");
                }
            }
        }
        private decimal? _COST_RevenueMargin;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COST_GoverningPosition
        {
            get { return _COST_GoverningPosition; }
            set
            {
                if (_COST_GoverningPosition != value)
                {
                    ReportPropertyChanging("COST_GoverningPosition");
                    _COST_GoverningPosition = value;
                    ReportPropertyChanged("COST_GoverningPosition");
                }
            }
        }
        private bool? _COST_GoverningPosition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COST_Supplier_REF
        {
            get { return _COST_Supplier_REF; }
            set
            {
                if (_COST_Supplier_REF != value)
                {
                    ReportPropertyChanging("COST_Supplier_REF");
                    _COST_Supplier_REF = value;
                    ReportPropertyChanged("COST_Supplier_REF");
                }
            }
        }
        private Guid? _COST_Supplier_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_SupplierReference
        {
            get { return _COST_SupplierReference; }
            set
            {
                if (_COST_SupplierReference != value)
                {
                    ReportPropertyChanging("COST_SupplierReference");
                    _COST_SupplierReference = value;
                    ReportPropertyChanged("COST_SupplierReference");
                }
            }
        }
        private string _COST_SupplierReference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COST_OnStock
        {
            get { return _COST_OnStock; }
            set
            {
                if (_COST_OnStock != value)
                {
                    ReportPropertyChanging("COST_OnStock");
                    _COST_OnStock = value;
                    ReportPropertyChanged("COST_OnStock");
                }
            }
        }
        private int? _COST_OnStock;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_LastUsed
        {
            get { return _COST_LastUsed; }
            set
            {
                if (_COST_LastUsed != value)
                {
                    ReportPropertyChanging("COST_LastUsed");
                    _COST_LastUsed = value;
                    ReportPropertyChanged("COST_LastUsed");
                }
            }
        }
        private DateTime? _COST_LastUsed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_OrderDate
        {
            get { return _COST_OrderDate; }
            set
            {
                if (_COST_OrderDate != value)
                {
                    ReportPropertyChanging("COST_OrderDate");
                    _COST_OrderDate = value;
                    ReportPropertyChanged("COST_OrderDate");
                }
            }
        }
        private DateTime? _COST_OrderDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COST_Equipment_REF
        {
            get { return _COST_Equipment_REF; }
            set
            {
                if (_COST_Equipment_REF != value)
                {
                    ReportPropertyChanging("COST_Equipment_REF");
                    _COST_Equipment_REF = value;
                    ReportPropertyChanged("COST_Equipment_REF");
                }
            }
        }
        private Guid? _COST_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COST_Operator_REF
        {
            get { return _COST_Operator_REF; }
            set
            {
                if (_COST_Operator_REF != value)
                {
                    ReportPropertyChanging("COST_Operator_REF");
                    _COST_Operator_REF = value;
                    ReportPropertyChanged("COST_Operator_REF");
                }
            }
        }
        private Guid? _COST_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Memo
        {
            get { return _COST_Memo; }
            set
            {
                if (_COST_Memo != value)
                {
                    ReportPropertyChanging("COST_Memo");
                    _COST_Memo = value;
                    ReportPropertyChanged("COST_Memo");
                }
            }
        }
        private string _COST_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COST_SortOrder
        {
            get { return _COST_SortOrder; }
            set
            {
                if (_COST_SortOrder != value)
                {
                    ReportPropertyChanging("COST_SortOrder");
                    _COST_SortOrder = value;
                    ReportPropertyChanged("COST_SortOrder");
                }
            }
        }
        private int? _COST_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_SysData
        {
            get { return _COST_SysData; }
            set
            {
                if (_COST_SysData != value)
                {
                    ReportPropertyChanging("COST_SysData");
                    _COST_SysData = value;
                    ReportPropertyChanged("COST_SysData");
                }
            }
        }
        private decimal? _COST_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_Deleted
        {
            get { return _COST_Deleted; }
            set
            {
                if (_COST_Deleted != value)
                {
                    ReportPropertyChanging("COST_Deleted");
                    _COST_Deleted = value;
                    ReportPropertyChanged("COST_Deleted");
                }
            }
        }
        private DateTime? _COST_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_TimeStamp
        {
            get { return _COST_TimeStamp; }
            set
            {
                if (_COST_TimeStamp != value)
                {
                    ReportPropertyChanging("COST_TimeStamp");
                    _COST_TimeStamp = value;
                    ReportPropertyChanged("COST_TimeStamp");
                }
            }
        }
        private DateTime? _COST_TimeStamp;
    }
}
