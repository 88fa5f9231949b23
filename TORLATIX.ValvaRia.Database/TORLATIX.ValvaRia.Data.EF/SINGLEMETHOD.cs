// Generated from the SINGLEMETHOD table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SINGLEMETHOD row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "SINGLEMETHOD")]
    [Serializable]
    public partial class SINGLEMETHOD : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid SM_PK
        {
            get { return _SM_PK; }
            set
            {
                if (_SM_PK != value)
                {
                    ReportPropertyChanging("SM_PK");
                    _SM_PK = value;
                    ReportPropertyChanged("SM_PK");
                }
            }
        }
        private Guid _SM_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SM_Rehab_FK
        {
            get { return _SM_Rehab_FK; }
            set
            {
                if (_SM_Rehab_FK != value)
                {
                    ReportPropertyChanging("SM_Rehab_FK");
                    _SM_Rehab_FK = value;
                    ReportPropertyChanged("SM_Rehab_FK");
                }
            }
        }
        private Guid? _SM_Rehab_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SM_MethodGroup_FK
        {
            get { return _SM_MethodGroup_FK; }
            set
            {
                if (_SM_MethodGroup_FK != value)
                {
                    ReportPropertyChanging("SM_MethodGroup_FK");
                    _SM_MethodGroup_FK = value;
                    ReportPropertyChanged("SM_MethodGroup_FK");
                }
            }
        }
        private Guid? _SM_MethodGroup_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Key
        {
            get { return _SM_Key; }
            set
            {
                if (_SM_Key != value)
                {
                    ReportPropertyChanging("SM_Key");
                    _SM_Key = value;
                    ReportPropertyChanged("SM_Key");
                }
            }
        }
        private string _SM_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Type
        {
            get { return _SM_Type; }
            set
            {
                if (_SM_Type != value)
                {
                    ReportPropertyChanging("SM_Type");
                    _SM_Type = value;
                    ReportPropertyChanged("SM_Type");
                }
            }
        }
        private string _SM_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_EvalGroup
        {
            get { return _SM_EvalGroup; }
            set
            {
                if (_SM_EvalGroup != value)
                {
                    ReportPropertyChanging("SM_EvalGroup");
                    _SM_EvalGroup = value;
                    ReportPropertyChanged("SM_EvalGroup");
                }
            }
        }
        private string _SM_EvalGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_DefectGroup
        {
            get { return _SM_DefectGroup; }
            set
            {
                if (_SM_DefectGroup != value)
                {
                    ReportPropertyChanging("SM_DefectGroup");
                    _SM_DefectGroup = value;
                    ReportPropertyChanged("SM_DefectGroup");
                }
            }
        }
        private string _SM_DefectGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_ProductGroup
        {
            get { return _SM_ProductGroup; }
            set
            {
                if (_SM_ProductGroup != value)
                {
                    ReportPropertyChanging("SM_ProductGroup");
                    _SM_ProductGroup = value;
                    ReportPropertyChanged("SM_ProductGroup");
                }
            }
        }
        private string _SM_ProductGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Standard
        {
            get { return _SM_Standard; }
            set
            {
                if (_SM_Standard != value)
                {
                    ReportPropertyChanging("SM_Standard");
                    _SM_Standard = value;
                    ReportPropertyChanged("SM_Standard");
                }
            }
        }
        private string _SM_Standard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_WorkProc
        {
            get { return _SM_WorkProc; }
            set
            {
                if (_SM_WorkProc != value)
                {
                    ReportPropertyChanging("SM_WorkProc");
                    _SM_WorkProc = value;
                    ReportPropertyChanged("SM_WorkProc");
                }
            }
        }
        private string _SM_WorkProc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SM_Number
        {
            get { return _SM_Number; }
            set
            {
                if (_SM_Number != value)
                {
                    ReportPropertyChanging("SM_Number");
                    _SM_Number = value;
                    ReportPropertyChanged("SM_Number");
                }
            }
        }
        private int? _SM_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Position
        {
            get { return _SM_Position; }
            set
            {
                if (_SM_Position != value)
                {
                    ReportPropertyChanging("SM_Position");
                    _SM_Position = value;
                    ReportPropertyChanged("SM_Position");
                }
            }
        }
        private string _SM_Position;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_SubPosition
        {
            get { return _SM_SubPosition; }
            set
            {
                if (_SM_SubPosition != value)
                {
                    ReportPropertyChanging("SM_SubPosition");
                    _SM_SubPosition = value;
                    ReportPropertyChanged("SM_SubPosition");
                }
            }
        }
        private string _SM_SubPosition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_ItemNo
        {
            get { return _SM_ItemNo; }
            set
            {
                if (_SM_ItemNo != value)
                {
                    ReportPropertyChanging("SM_ItemNo");
                    _SM_ItemNo = value;
                    ReportPropertyChanged("SM_ItemNo");
                }
            }
        }
        private string _SM_ItemNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Text1
        {
            get { return _SM_Text1; }
            set
            {
                if (_SM_Text1 != value)
                {
                    ReportPropertyChanging("SM_Text1");
                    _SM_Text1 = value;
                    ReportPropertyChanged("SM_Text1");
                }
            }
        }
        private string _SM_Text1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Text2
        {
            get { return _SM_Text2; }
            set
            {
                if (_SM_Text2 != value)
                {
                    ReportPropertyChanging("SM_Text2");
                    _SM_Text2 = value;
                    ReportPropertyChanged("SM_Text2");
                }
            }
        }
        private string _SM_Text2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Text3
        {
            get { return _SM_Text3; }
            set
            {
                if (_SM_Text3 != value)
                {
                    ReportPropertyChanging("SM_Text3");
                    _SM_Text3 = value;
                    ReportPropertyChanged("SM_Text3");
                }
            }
        }
        private string _SM_Text3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_PurchasePrice
        {
            get { return _SM_PurchasePrice; }
            set
            {
                if (_SM_PurchasePrice != value)
                {
                    ReportPropertyChanging("SM_PurchasePrice");
                    _SM_PurchasePrice = value;
                    ReportPropertyChanged("SM_PurchasePrice");
                }
            }
        }
        private decimal? _SM_PurchasePrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SM_PurchaseDate
        {
            get { return _SM_PurchaseDate; }
            set
            {
                if (_SM_PurchaseDate != value)
                {
                    ReportPropertyChanging("SM_PurchaseDate");
                    _SM_PurchaseDate = value;
                    ReportPropertyChanged("SM_PurchaseDate");
                }
            }
        }
        private DateTime? _SM_PurchaseDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Quantity1
        {
            get { return _SM_Quantity1; }
            set
            {
                if (_SM_Quantity1 != value)
                {
                    ReportPropertyChanging("SM_Quantity1");
                    _SM_Quantity1 = value;
                    ReportPropertyChanged("SM_Quantity1");
                }
            }
        }
        private decimal? _SM_Quantity1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Quantity2
        {
            get { return _SM_Quantity2; }
            set
            {
                if (_SM_Quantity2 != value)
                {
                    ReportPropertyChanging("SM_Quantity2");
                    _SM_Quantity2 = value;
                    ReportPropertyChanged("SM_Quantity2");
                }
            }
        }
        private decimal? _SM_Quantity2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Quantity3
        {
            get { return _SM_Quantity3; }
            set
            {
                if (_SM_Quantity3 != value)
                {
                    ReportPropertyChanging("SM_Quantity3");
                    _SM_Quantity3 = value;
                    ReportPropertyChanged("SM_Quantity3");
                }
            }
        }
        private decimal? _SM_Quantity3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Unit
        {
            get { return _SM_Unit; }
            set
            {
                if (_SM_Unit != value)
                {
                    ReportPropertyChanging("SM_Unit");
                    _SM_Unit = value;
                    ReportPropertyChanged("SM_Unit");
                }
            }
        }
        private string _SM_Unit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Price1
        {
            get { return _SM_Price1; }
            set
            {
                if (_SM_Price1 != value)
                {
                    ReportPropertyChanging("SM_Price1");
                    _SM_Price1 = value;
                    ReportPropertyChanged("SM_Price1");
                }
            }
        }
        private decimal? _SM_Price1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Price2
        {
            get { return _SM_Price2; }
            set
            {
                if (_SM_Price2 != value)
                {
                    ReportPropertyChanging("SM_Price2");
                    _SM_Price2 = value;
                    ReportPropertyChanged("SM_Price2");
                }
            }
        }
        private decimal? _SM_Price2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Price3
        {
            get { return _SM_Price3; }
            set
            {
                if (_SM_Price3 != value)
                {
                    ReportPropertyChanging("SM_Price3");
                    _SM_Price3 = value;
                    ReportPropertyChanged("SM_Price3");
                }
            }
        }
        private decimal? _SM_Price3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_VATRate
        {
            get { return _SM_VATRate; }
            set
            {
                if (_SM_VATRate != value)
                {
                    ReportPropertyChanging("SM_VATRate");
                    _SM_VATRate = value;
                    ReportPropertyChanged("SM_VATRate");
                }
            }
        }
        private decimal? _SM_VATRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Status
        {
            get { return _SM_Status; }
            set
            {
                if (_SM_Status != value)
                {
                    ReportPropertyChanging("SM_Status");
                    _SM_Status = value;
                    ReportPropertyChanged("SM_Status");
                }
            }
        }
        private string _SM_Status;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? SM_ObjectType
        {
            get { return _SM_ObjectType; }
            set
            {
                if (_SM_ObjectType != value)
                {
                    ReportPropertyChanging("SM_ObjectType");
                    _SM_ObjectType = value;
                    ReportPropertyChanged("SM_ObjectType");
                }
            }
        }
        private long? _SM_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? SM_WholeLength
        {
            get { return _SM_WholeLength; }
            set
            {
                if (_SM_WholeLength != value)
                {
                    ReportPropertyChanging("SM_WholeLength");
                    _SM_WholeLength = value;
                    ReportPropertyChanged("SM_WholeLength");
                }
            }
        }
        private bool? _SM_WholeLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_LengthType
        {
            get { return _SM_LengthType; }
            set
            {
                if (_SM_LengthType != value)
                {
                    ReportPropertyChanging("SM_LengthType");
                    _SM_LengthType = value;
                    ReportPropertyChanged("SM_LengthType");
                }
            }
        }
        private string _SM_LengthType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_DefaultLength
        {
            get { return _SM_DefaultLength; }
            set
            {
                if (_SM_DefaultLength != value)
                {
                    ReportPropertyChanging("SM_DefaultLength");
                    _SM_DefaultLength = value;
                    ReportPropertyChanged("SM_DefaultLength");
                }
            }
        }
        private decimal? _SM_DefaultLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_DefaultLengthUnit
        {
            get { return _SM_DefaultLengthUnit; }
            set
            {
                if (_SM_DefaultLengthUnit != value)
                {
                    ReportPropertyChanging("SM_DefaultLengthUnit");
                    _SM_DefaultLengthUnit = value;
                    ReportPropertyChanged("SM_DefaultLengthUnit");
                }
            }
        }
        private string _SM_DefaultLengthUnit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_AttributeLimit
        {
            get { return _SM_AttributeLimit; }
            set
            {
                if (_SM_AttributeLimit != value)
                {
                    ReportPropertyChanging("SM_AttributeLimit");
                    _SM_AttributeLimit = value;
                    ReportPropertyChanged("SM_AttributeLimit");
                }
            }
        }
        private decimal? _SM_AttributeLimit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Accessible
        {
            get { return _SM_Accessible; }
            set
            {
                if (_SM_Accessible != value)
                {
                    ReportPropertyChanging("SM_Accessible");
                    _SM_Accessible = value;
                    ReportPropertyChanged("SM_Accessible");
                }
            }
        }
        private string _SM_Accessible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Lifetime
        {
            get { return _SM_Lifetime; }
            set
            {
                if (_SM_Lifetime != value)
                {
                    ReportPropertyChanging("SM_Lifetime");
                    _SM_Lifetime = value;
                    ReportPropertyChanged("SM_Lifetime");
                }
            }
        }
        private decimal? _SM_Lifetime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SM_Color
        {
            get { return _SM_Color; }
            set
            {
                if (_SM_Color != value)
                {
                    ReportPropertyChanging("SM_Color");
                    _SM_Color = value;
                    ReportPropertyChanged("SM_Color");
                }
            }
        }
        private int? _SM_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Symbol
        {
            get { return _SM_Symbol; }
            set
            {
                if (_SM_Symbol != value)
                {
                    ReportPropertyChanging("SM_Symbol");
                    _SM_Symbol = value;
                    ReportPropertyChanged("SM_Symbol");
                }
            }
        }
        private string _SM_Symbol;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Discount
        {
            get { return _SM_Discount; }
            set
            {
                if (_SM_Discount != value)
                {
                    ReportPropertyChanging("SM_Discount");
                    _SM_Discount = value;
                    ReportPropertyChanged("SM_Discount");
                }
            }
        }
        private decimal? _SM_Discount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? SM_FixedPrice
        {
            get { return _SM_FixedPrice; }
            set
            {
                if (_SM_FixedPrice != value)
                {
                    ReportPropertyChanging("SM_FixedPrice");
                    _SM_FixedPrice = value;
                    ReportPropertyChanged("SM_FixedPrice");
                }
            }
        }
        private bool? _SM_FixedPrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_RevenueAccount
        {
            get { return _SM_RevenueAccount; }
            set
            {
                if (_SM_RevenueAccount != value)
                {
                    ReportPropertyChanging("SM_RevenueAccount");
                    _SM_RevenueAccount = value;
                    ReportPropertyChanged("SM_RevenueAccount");
                }
            }
        }
        private string _SM_RevenueAccount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_RevenuePrice
        {
            get { return _SM_RevenuePrice; }
            set
            {
                if (_SM_RevenuePrice != value)
                {
                    ReportPropertyChanging("SM_RevenuePrice");
                    _SM_RevenuePrice = value;
                    ReportPropertyChanged("SM_RevenuePrice");
                }
            }
        }
        private decimal? _SM_RevenuePrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_RevenueMargin
        {
            get { return _SM_RevenueMargin; }
            set
            {
                if (_SM_RevenueMargin != value)
                {
                    ReportPropertyChanging("SM_RevenueMargin");
                    _SM_RevenueMargin = value;
                    ReportPropertyChanged("SM_RevenueMargin");
                }
            }
        }
        private decimal? _SM_RevenueMargin;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? SM_GoverningPosition
        {
            get { return _SM_GoverningPosition; }
            set
            {
                if (_SM_GoverningPosition != value)
                {
                    ReportPropertyChanging("SM_GoverningPosition");
                    _SM_GoverningPosition = value;
                    ReportPropertyChanged("SM_GoverningPosition");
                }
            }
        }
        private bool? _SM_GoverningPosition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_MinLengthCharge
        {
            get { return _SM_MinLengthCharge; }
            set
            {
                if (_SM_MinLengthCharge != value)
                {
                    ReportPropertyChanging("SM_MinLengthCharge");
                    _SM_MinLengthCharge = value;
                    ReportPropertyChanged("SM_MinLengthCharge");
                }
            }
        }
        private decimal? _SM_MinLengthCharge;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_WastageCharge
        {
            get { return _SM_WastageCharge; }
            set
            {
                if (_SM_WastageCharge != value)
                {
                    ReportPropertyChanging("SM_WastageCharge");
                    _SM_WastageCharge = value;
                    ReportPropertyChanged("SM_WastageCharge");
                }
            }
        }
        private string _SM_WastageCharge;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_PerformAcceptance
        {
            get { return _SM_PerformAcceptance; }
            set
            {
                if (_SM_PerformAcceptance != value)
                {
                    ReportPropertyChanging("SM_PerformAcceptance");
                    _SM_PerformAcceptance = value;
                    ReportPropertyChanged("SM_PerformAcceptance");
                }
            }
        }
        private decimal? _SM_PerformAcceptance;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SM_Supplier_REF
        {
            get { return _SM_Supplier_REF; }
            set
            {
                if (_SM_Supplier_REF != value)
                {
                    ReportPropertyChanging("SM_Supplier_REF");
                    _SM_Supplier_REF = value;
                    ReportPropertyChanged("SM_Supplier_REF");
                }
            }
        }
        private Guid? _SM_Supplier_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_SupplierReference
        {
            get { return _SM_SupplierReference; }
            set
            {
                if (_SM_SupplierReference != value)
                {
                    ReportPropertyChanging("SM_SupplierReference");
                    _SM_SupplierReference = value;
                    ReportPropertyChanged("SM_SupplierReference");
                }
            }
        }
        private string _SM_SupplierReference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SM_OnStock
        {
            get { return _SM_OnStock; }
            set
            {
                if (_SM_OnStock != value)
                {
                    ReportPropertyChanging("SM_OnStock");
                    _SM_OnStock = value;
                    ReportPropertyChanged("SM_OnStock");
                }
            }
        }
        private int? _SM_OnStock;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SM_LastUsed
        {
            get { return _SM_LastUsed; }
            set
            {
                if (_SM_LastUsed != value)
                {
                    ReportPropertyChanging("SM_LastUsed");
                    _SM_LastUsed = value;
                    ReportPropertyChanged("SM_LastUsed");
                }
            }
        }
        private DateTime? _SM_LastUsed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SM_OrderDate
        {
            get { return _SM_OrderDate; }
            set
            {
                if (_SM_OrderDate != value)
                {
                    ReportPropertyChanging("SM_OrderDate");
                    _SM_OrderDate = value;
                    ReportPropertyChanged("SM_OrderDate");
                }
            }
        }
        private DateTime? _SM_OrderDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SM_Equipment_REF
        {
            get { return _SM_Equipment_REF; }
            set
            {
                if (_SM_Equipment_REF != value)
                {
                    ReportPropertyChanging("SM_Equipment_REF");
                    _SM_Equipment_REF = value;
                    ReportPropertyChanged("SM_Equipment_REF");
                }
            }
        }
        private Guid? _SM_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SM_Operator_REF
        {
            get { return _SM_Operator_REF; }
            set
            {
                if (_SM_Operator_REF != value)
                {
                    ReportPropertyChanging("SM_Operator_REF");
                    _SM_Operator_REF = value;
                    ReportPropertyChanged("SM_Operator_REF");
                }
            }
        }
        private Guid? _SM_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Memo
        {
            get { return _SM_Memo; }
            set
            {
                if (_SM_Memo != value)
                {
                    ReportPropertyChanging("SM_Memo");
                    _SM_Memo = value;
                    ReportPropertyChanged("SM_Memo");
                }
            }
        }
        private string _SM_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SM_SortOrder
        {
            get { return _SM_SortOrder; }
            set
            {
                if (_SM_SortOrder != value)
                {
                    ReportPropertyChanging("SM_SortOrder");
                    _SM_SortOrder = value;
                    ReportPropertyChanged("SM_SortOrder");
                }
            }
        }
        private int? _SM_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_SysData
        {
            get { return _SM_SysData; }
            set
            {
                if (_SM_SysData != value)
                {
                    ReportPropertyChanging("SM_SysData");
                    _SM_SysData = value;
                    ReportPropertyChanged("SM_SysData");
                }
            }
        }
        private decimal? _SM_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SM_Deleted
        {
            get { return _SM_Deleted; }
            set
            {
                if (_SM_Deleted != value)
                {
                    ReportPropertyChanging("SM_Deleted");
                    _SM_Deleted = value;
                    ReportPropertyChanged("SM_Deleted");
                }
            }
        }
        private DateTime? _SM_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SM_TimeStamp
        {
            get { return _SM_TimeStamp; }
            set
            {
                if (_SM_TimeStamp != value)
                {
                    ReportPropertyChanging("SM_TimeStamp");
                    _SM_TimeStamp = value;
                    ReportPropertyChanged("SM_TimeStamp");
                }
            }
        }
        private DateTime? _SM_TimeStamp;
    }
}
