// Generated from the COSTPOS table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>COSTPOS row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "COSTPOS")]
    [Serializable]
    public partial class COSTPOS : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid CP_PK
        {
            get { return _CP_PK; }
            set
            {
                if (_CP_PK != value)
                {
                    ReportPropertyChanging("CP_PK");
                    _CP_PK = value;
                    ReportPropertyChanged("CP_PK");
                }
            }
        }
        private Guid _CP_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? CP_Rehab_FK
        {
            get { return _CP_Rehab_FK; }
            set
            {
                if (_CP_Rehab_FK != value)
                {
                    ReportPropertyChanging("CP_Rehab_FK");
                    _CP_Rehab_FK = value;
                    ReportPropertyChanged("CP_Rehab_FK");
                }
            }
        }
        private Guid? _CP_Rehab_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? CP_SingleMethod_FK
        {
            get { return _CP_SingleMethod_FK; }
            set
            {
                if (_CP_SingleMethod_FK != value)
                {
                    ReportPropertyChanging("CP_SingleMethod_FK");
                    _CP_SingleMethod_FK = value;
                    ReportPropertyChanged("CP_SingleMethod_FK");
                }
            }
        }
        private Guid? _CP_SingleMethod_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Key
        {
            get { return _CP_Key; }
            set
            {
                if (_CP_Key != value)
                {
                    ReportPropertyChanging("CP_Key");
                    _CP_Key = value;
                    ReportPropertyChanged("CP_Key");
                }
            }
        }
        private string _CP_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Type
        {
            get { return _CP_Type; }
            set
            {
                if (_CP_Type != value)
                {
                    ReportPropertyChanging("CP_Type");
                    _CP_Type = value;
                    ReportPropertyChanged("CP_Type");
                }
            }
        }
        private string _CP_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_ProductGroup
        {
            get { return _CP_ProductGroup; }
            set
            {
                if (_CP_ProductGroup != value)
                {
                    ReportPropertyChanging("CP_ProductGroup");
                    _CP_ProductGroup = value;
                    ReportPropertyChanged("CP_ProductGroup");
                }
            }
        }
        private string _CP_ProductGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Position
        {
            get { return _CP_Position; }
            set
            {
                if (_CP_Position != value)
                {
                    ReportPropertyChanging("CP_Position");
                    _CP_Position = value;
                    ReportPropertyChanged("CP_Position");
                }
            }
        }
        private string _CP_Position;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_ItemNo
        {
            get { return _CP_ItemNo; }
            set
            {
                if (_CP_ItemNo != value)
                {
                    ReportPropertyChanging("CP_ItemNo");
                    _CP_ItemNo = value;
                    ReportPropertyChanged("CP_ItemNo");
                }
            }
        }
        private string _CP_ItemNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Text1
        {
            get { return _CP_Text1; }
            set
            {
                if (_CP_Text1 != value)
                {
                    ReportPropertyChanging("CP_Text1");
                    _CP_Text1 = value;
                    ReportPropertyChanged("CP_Text1");
                }
            }
        }
        private string _CP_Text1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Text2
        {
            get { return _CP_Text2; }
            set
            {
                if (_CP_Text2 != value)
                {
                    ReportPropertyChanging("CP_Text2");
                    _CP_Text2 = value;
                    ReportPropertyChanged("CP_Text2");
                }
            }
        }
        private string _CP_Text2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Text3
        {
            get { return _CP_Text3; }
            set
            {
                if (_CP_Text3 != value)
                {
                    ReportPropertyChanging("CP_Text3");
                    _CP_Text3 = value;
                    ReportPropertyChanged("CP_Text3");
                }
            }
        }
        private string _CP_Text3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_PurchasePrice
        {
            get { return _CP_PurchasePrice; }
            set
            {
                if (_CP_PurchasePrice != value)
                {
                    ReportPropertyChanging("CP_PurchasePrice");
                    _CP_PurchasePrice = value;
                    ReportPropertyChanged("CP_PurchasePrice");
                }
            }
        }
        private decimal? _CP_PurchasePrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? CP_PurchaseDate
        {
            get { return _CP_PurchaseDate; }
            set
            {
                if (_CP_PurchaseDate != value)
                {
                    ReportPropertyChanging("CP_PurchaseDate");
                    _CP_PurchaseDate = value;
                    ReportPropertyChanged("CP_PurchaseDate");
                }
            }
        }
        private DateTime? _CP_PurchaseDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_Quantity1
        {
            get { return _CP_Quantity1; }
            set
            {
                if (_CP_Quantity1 != value)
                {
                    ReportPropertyChanging("CP_Quantity1");
                    _CP_Quantity1 = value;
                    ReportPropertyChanged("CP_Quantity1");
                }
            }
        }
        private decimal? _CP_Quantity1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_Quantity2
        {
            get { return _CP_Quantity2; }
            set
            {
                if (_CP_Quantity2 != value)
                {
                    ReportPropertyChanging("CP_Quantity2");
                    _CP_Quantity2 = value;
                    ReportPropertyChanged("CP_Quantity2");
                }
            }
        }
        private decimal? _CP_Quantity2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_Quantity3
        {
            get { return _CP_Quantity3; }
            set
            {
                if (_CP_Quantity3 != value)
                {
                    ReportPropertyChanging("CP_Quantity3");
                    _CP_Quantity3 = value;
                    ReportPropertyChanged("CP_Quantity3");
                }
            }
        }
        private decimal? _CP_Quantity3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Unit
        {
            get { return _CP_Unit; }
            set
            {
                if (_CP_Unit != value)
                {
                    ReportPropertyChanging("CP_Unit");
                    _CP_Unit = value;
                    ReportPropertyChanged("CP_Unit");
                }
            }
        }
        private string _CP_Unit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_Price1
        {
            get { return _CP_Price1; }
            set
            {
                if (_CP_Price1 != value)
                {
                    ReportPropertyChanging("CP_Price1");
                    _CP_Price1 = value;
                    ReportPropertyChanged("CP_Price1");
                }
            }
        }
        private decimal? _CP_Price1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_Price2
        {
            get { return _CP_Price2; }
            set
            {
                if (_CP_Price2 != value)
                {
                    ReportPropertyChanging("CP_Price2");
                    _CP_Price2 = value;
                    ReportPropertyChanged("CP_Price2");
                }
            }
        }
        private decimal? _CP_Price2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_Price3
        {
            get { return _CP_Price3; }
            set
            {
                if (_CP_Price3 != value)
                {
                    ReportPropertyChanging("CP_Price3");
                    _CP_Price3 = value;
                    ReportPropertyChanged("CP_Price3");
                }
            }
        }
        private decimal? _CP_Price3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_VATRate
        {
            get { return _CP_VATRate; }
            set
            {
                if (_CP_VATRate != value)
                {
                    ReportPropertyChanging("CP_VATRate");
                    _CP_VATRate = value;
                    ReportPropertyChanged("CP_VATRate");
                }
            }
        }
        private decimal? _CP_VATRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Status
        {
            get { return _CP_Status; }
            set
            {
                if (_CP_Status != value)
                {
                    ReportPropertyChanging("CP_Status");
                    _CP_Status = value;
                    ReportPropertyChanged("CP_Status");
                }
            }
        }
        private string _CP_Status;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_Discount
        {
            get { return _CP_Discount; }
            set
            {
                if (_CP_Discount != value)
                {
                    ReportPropertyChanging("CP_Discount");
                    _CP_Discount = value;
                    ReportPropertyChanged("CP_Discount");
                }
            }
        }
        private decimal? _CP_Discount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? CP_FixedPrice
        {
            get { return _CP_FixedPrice; }
            set
            {
                if (_CP_FixedPrice != value)
                {
                    ReportPropertyChanging("CP_FixedPrice");
                    _CP_FixedPrice = value;
                    ReportPropertyChanged("CP_FixedPrice");
                }
            }
        }
        private bool? _CP_FixedPrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_RevenueAccount
        {
            get { return _CP_RevenueAccount; }
            set
            {
                if (_CP_RevenueAccount != value)
                {
                    ReportPropertyChanging("CP_RevenueAccount");
                    _CP_RevenueAccount = value;
                    ReportPropertyChanged("CP_RevenueAccount");
                }
            }
        }
        private string _CP_RevenueAccount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_RevenuePrice
        {
            get { return _CP_RevenuePrice; }
            set
            {
                if (_CP_RevenuePrice != value)
                {
                    ReportPropertyChanging("CP_RevenuePrice");
                    _CP_RevenuePrice = value;
                    ReportPropertyChanged("CP_RevenuePrice");
                }
            }
        }
        private decimal? _CP_RevenuePrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_RevenueMargin
        {
            get { return _CP_RevenueMargin; }
            set
            {
                if (_CP_RevenueMargin != value)
                {
                    ReportPropertyChanging("CP_RevenueMargin");
                    _CP_RevenueMargin = value;
                    ReportPropertyChanged("CP_RevenueMargin");
                }
            }
        }
        private decimal? _CP_RevenueMargin;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? CP_GoverningPosition
        {
            get { return _CP_GoverningPosition; }
            set
            {
                if (_CP_GoverningPosition != value)
                {
                    ReportPropertyChanging("CP_GoverningPosition");
                    _CP_GoverningPosition = value;
                    ReportPropertyChanged("CP_GoverningPosition");
                }
            }
        }
        private bool? _CP_GoverningPosition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? CP_Supplier_REF
        {
            get { return _CP_Supplier_REF; }
            set
            {
                if (_CP_Supplier_REF != value)
                {
                    ReportPropertyChanging("CP_Supplier_REF");
                    _CP_Supplier_REF = value;
                    ReportPropertyChanged("CP_Supplier_REF");
                }
            }
        }
        private Guid? _CP_Supplier_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_SupplierReference
        {
            get { return _CP_SupplierReference; }
            set
            {
                if (_CP_SupplierReference != value)
                {
                    ReportPropertyChanging("CP_SupplierReference");
                    _CP_SupplierReference = value;
                    ReportPropertyChanged("CP_SupplierReference");
                }
            }
        }
        private string _CP_SupplierReference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? CP_OnStock
        {
            get { return _CP_OnStock; }
            set
            {
                if (_CP_OnStock != value)
                {
                    ReportPropertyChanging("CP_OnStock");
                    _CP_OnStock = value;
                    ReportPropertyChanged("CP_OnStock");
                }
            }
        }
        private int? _CP_OnStock;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? CP_LastUsed
        {
            get { return _CP_LastUsed; }
            set
            {
                if (_CP_LastUsed != value)
                {
                    ReportPropertyChanging("CP_LastUsed");
                    _CP_LastUsed = value;
                    ReportPropertyChanged("CP_LastUsed");
                }
            }
        }
        private DateTime? _CP_LastUsed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? CP_OrderDate
        {
            get { return _CP_OrderDate; }
            set
            {
                if (_CP_OrderDate != value)
                {
                    ReportPropertyChanging("CP_OrderDate");
                    _CP_OrderDate = value;
                    ReportPropertyChanged("CP_OrderDate");
                }
            }
        }
        private DateTime? _CP_OrderDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? CP_Equipment_REF
        {
            get { return _CP_Equipment_REF; }
            set
            {
                if (_CP_Equipment_REF != value)
                {
                    ReportPropertyChanging("CP_Equipment_REF");
                    _CP_Equipment_REF = value;
                    ReportPropertyChanged("CP_Equipment_REF");
                }
            }
        }
        private Guid? _CP_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? CP_Operator_REF
        {
            get { return _CP_Operator_REF; }
            set
            {
                if (_CP_Operator_REF != value)
                {
                    ReportPropertyChanging("CP_Operator_REF");
                    _CP_Operator_REF = value;
                    ReportPropertyChanged("CP_Operator_REF");
                }
            }
        }
        private Guid? _CP_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Memo
        {
            get { return _CP_Memo; }
            set
            {
                if (_CP_Memo != value)
                {
                    ReportPropertyChanging("CP_Memo");
                    _CP_Memo = value;
                    ReportPropertyChanged("CP_Memo");
                }
            }
        }
        private string _CP_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? CP_SortOrder
        {
            get { return _CP_SortOrder; }
            set
            {
                if (_CP_SortOrder != value)
                {
                    ReportPropertyChanging("CP_SortOrder");
                    _CP_SortOrder = value;
                    ReportPropertyChanged("CP_SortOrder");
                }
            }
        }
        private int? _CP_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_SysData
        {
            get { return _CP_SysData; }
            set
            {
                if (_CP_SysData != value)
                {
                    ReportPropertyChanging("CP_SysData");
                    _CP_SysData = value;
                    ReportPropertyChanged("CP_SysData");
                }
            }
        }
        private decimal? _CP_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? CP_Deleted
        {
            get { return _CP_Deleted; }
            set
            {
                if (_CP_Deleted != value)
                {
                    ReportPropertyChanging("CP_Deleted");
                    _CP_Deleted = value;
                    ReportPropertyChanged("CP_Deleted");
                }
            }
        }
        private DateTime? _CP_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? CP_TimeStamp
        {
            get { return _CP_TimeStamp; }
            set
            {
                if (_CP_TimeStamp != value)
                {
                    ReportPropertyChanging("CP_TimeStamp");
                    _CP_TimeStamp = value;
                    ReportPropertyChanged("CP_TimeStamp");
                }
            }
        }
        private DateTime? _CP_TimeStamp;
    }
}
