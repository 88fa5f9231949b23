// Generated from the JOBPOSCOST table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBPOSCOST row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBPOSCOST")]
    [Serializable]
    public partial class JOBPOSCOST : EntityObject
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
        public Guid COST_JobPos_FK
        {
            get { return _COST_JobPos_FK; }
            set
            {
                if (_COST_JobPos_FK != value)
                {
                    ReportPropertyChanging("COST_JobPos_FK");
                    _COST_JobPos_FK = value;
                    ReportPropertyChanged("COST_JobPos_FK");
                }
            }
        }
        private Guid _COST_JobPos_FK;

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
        public string COST_WorkProc
        {
            get { return _COST_WorkProc; }
            set
            {
                if (_COST_WorkProc != value)
                {
                    ReportPropertyChanging("COST_WorkProc");
                    _COST_WorkProc = value;
                    ReportPropertyChanged("COST_WorkProc");
                }
            }
        }
        private string _COST_WorkProc;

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
        public string COST_Container
        {
            get { return _COST_Container; }
            set
            {
                if (_COST_Container != value)
                {
                    ReportPropertyChanging("COST_Container");
                    _COST_Container = value;
                    ReportPropertyChanged("COST_Container");
                }
            }
        }
        private string _COST_Container;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Percentage
        {
            get { return _COST_Percentage; }
            set
            {
                if (_COST_Percentage != value)
                {
                    ReportPropertyChanging("COST_Percentage");
                    _COST_Percentage = value;
                    ReportPropertyChanged("COST_Percentage");
                }
            }
        }
        private decimal? _COST_Percentage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Charge
        {
            get { return _COST_Charge; }
            set
            {
                if (_COST_Charge != value)
                {
                    ReportPropertyChanging("COST_Charge");
                    _COST_Charge = value;
                    ReportPropertyChanged("COST_Charge");
                }
            }
        }
        private string _COST_Charge;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_InletMeasurement
        {
            get { return _COST_InletMeasurement; }
            set
            {
                if (_COST_InletMeasurement != value)
                {
                    ReportPropertyChanging("COST_InletMeasurement");
                    _COST_InletMeasurement = value;
                    ReportPropertyChanged("COST_InletMeasurement");
                }
            }
        }
        private decimal? _COST_InletMeasurement;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_DurableIsDate
        {
            get { return _COST_DurableIsDate; }
            set
            {
                if (_COST_DurableIsDate != value)
                {
                    ReportPropertyChanging("COST_DurableIsDate");
                    _COST_DurableIsDate = value;
                    ReportPropertyChanged("COST_DurableIsDate");
                }
            }
        }
        private DateTime? _COST_DurableIsDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_DurableToDate
        {
            get { return _COST_DurableToDate; }
            set
            {
                if (_COST_DurableToDate != value)
                {
                    ReportPropertyChanging("COST_DurableToDate");
                    _COST_DurableToDate = value;
                    ReportPropertyChanged("COST_DurableToDate");
                }
            }
        }
        private DateTime? _COST_DurableToDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_PotLifeIs
        {
            get { return _COST_PotLifeIs; }
            set
            {
                if (_COST_PotLifeIs != value)
                {
                    ReportPropertyChanging("COST_PotLifeIs");
                    _COST_PotLifeIs = value;
                    ReportPropertyChanged("COST_PotLifeIs");
                }
            }
        }
        private string _COST_PotLifeIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_PotlifeTo
        {
            get { return _COST_PotlifeTo; }
            set
            {
                if (_COST_PotlifeTo != value)
                {
                    ReportPropertyChanging("COST_PotlifeTo");
                    _COST_PotlifeTo = value;
                    ReportPropertyChanged("COST_PotlifeTo");
                }
            }
        }
        private string _COST_PotlifeTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MatDurableIs
        {
            get { return _COST_MatDurableIs; }
            set
            {
                if (_COST_MatDurableIs != value)
                {
                    ReportPropertyChanging("COST_MatDurableIs");
                    _COST_MatDurableIs = value;
                    ReportPropertyChanged("COST_MatDurableIs");
                }
            }
        }
        private decimal? _COST_MatDurableIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MatDurableTo
        {
            get { return _COST_MatDurableTo; }
            set
            {
                if (_COST_MatDurableTo != value)
                {
                    ReportPropertyChanging("COST_MatDurableTo");
                    _COST_MatDurableTo = value;
                    ReportPropertyChanged("COST_MatDurableTo");
                }
            }
        }
        private decimal? _COST_MatDurableTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_ResinVolumeIs
        {
            get { return _COST_ResinVolumeIs; }
            set
            {
                if (_COST_ResinVolumeIs != value)
                {
                    ReportPropertyChanging("COST_ResinVolumeIs");
                    _COST_ResinVolumeIs = value;
                    ReportPropertyChanged("COST_ResinVolumeIs");
                }
            }
        }
        private decimal? _COST_ResinVolumeIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_ResinVolumeTo
        {
            get { return _COST_ResinVolumeTo; }
            set
            {
                if (_COST_ResinVolumeTo != value)
                {
                    ReportPropertyChanging("COST_ResinVolumeTo");
                    _COST_ResinVolumeTo = value;
                    ReportPropertyChanged("COST_ResinVolumeTo");
                }
            }
        }
        private decimal? _COST_ResinVolumeTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MixRatioIs
        {
            get { return _COST_MixRatioIs; }
            set
            {
                if (_COST_MixRatioIs != value)
                {
                    ReportPropertyChanging("COST_MixRatioIs");
                    _COST_MixRatioIs = value;
                    ReportPropertyChanged("COST_MixRatioIs");
                }
            }
        }
        private decimal? _COST_MixRatioIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MixRatioTo
        {
            get { return _COST_MixRatioTo; }
            set
            {
                if (_COST_MixRatioTo != value)
                {
                    ReportPropertyChanging("COST_MixRatioTo");
                    _COST_MixRatioTo = value;
                    ReportPropertyChanged("COST_MixRatioTo");
                }
            }
        }
        private decimal? _COST_MixRatioTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MixTimeIs
        {
            get { return _COST_MixTimeIs; }
            set
            {
                if (_COST_MixTimeIs != value)
                {
                    ReportPropertyChanging("COST_MixTimeIs");
                    _COST_MixTimeIs = value;
                    ReportPropertyChanged("COST_MixTimeIs");
                }
            }
        }
        private decimal? _COST_MixTimeIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MixTimeTo
        {
            get { return _COST_MixTimeTo; }
            set
            {
                if (_COST_MixTimeTo != value)
                {
                    ReportPropertyChanging("COST_MixTimeTo");
                    _COST_MixTimeTo = value;
                    ReportPropertyChanged("COST_MixTimeTo");
                }
            }
        }
        private decimal? _COST_MixTimeTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_StorageTempIs
        {
            get { return _COST_StorageTempIs; }
            set
            {
                if (_COST_StorageTempIs != value)
                {
                    ReportPropertyChanging("COST_StorageTempIs");
                    _COST_StorageTempIs = value;
                    ReportPropertyChanged("COST_StorageTempIs");
                }
            }
        }
        private decimal? _COST_StorageTempIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_StorageTempTo
        {
            get { return _COST_StorageTempTo; }
            set
            {
                if (_COST_StorageTempTo != value)
                {
                    ReportPropertyChanging("COST_StorageTempTo");
                    _COST_StorageTempTo = value;
                    ReportPropertyChanged("COST_StorageTempTo");
                }
            }
        }
        private decimal? _COST_StorageTempTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_SoilTempIs
        {
            get { return _COST_SoilTempIs; }
            set
            {
                if (_COST_SoilTempIs != value)
                {
                    ReportPropertyChanging("COST_SoilTempIs");
                    _COST_SoilTempIs = value;
                    ReportPropertyChanged("COST_SoilTempIs");
                }
            }
        }
        private decimal? _COST_SoilTempIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_SoilTempTo
        {
            get { return _COST_SoilTempTo; }
            set
            {
                if (_COST_SoilTempTo != value)
                {
                    ReportPropertyChanging("COST_SoilTempTo");
                    _COST_SoilTempTo = value;
                    ReportPropertyChanged("COST_SoilTempTo");
                }
            }
        }
        private decimal? _COST_SoilTempTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MatTempIs
        {
            get { return _COST_MatTempIs; }
            set
            {
                if (_COST_MatTempIs != value)
                {
                    ReportPropertyChanging("COST_MatTempIs");
                    _COST_MatTempIs = value;
                    ReportPropertyChanged("COST_MatTempIs");
                }
            }
        }
        private decimal? _COST_MatTempIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MatTempTo
        {
            get { return _COST_MatTempTo; }
            set
            {
                if (_COST_MatTempTo != value)
                {
                    ReportPropertyChanging("COST_MatTempTo");
                    _COST_MatTempTo = value;
                    ReportPropertyChanged("COST_MatTempTo");
                }
            }
        }
        private decimal? _COST_MatTempTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_TempProcessIs
        {
            get { return _COST_TempProcessIs; }
            set
            {
                if (_COST_TempProcessIs != value)
                {
                    ReportPropertyChanging("COST_TempProcessIs");
                    _COST_TempProcessIs = value;
                    ReportPropertyChanged("COST_TempProcessIs");
                }
            }
        }
        private decimal? _COST_TempProcessIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_TempProcessTo
        {
            get { return _COST_TempProcessTo; }
            set
            {
                if (_COST_TempProcessTo != value)
                {
                    ReportPropertyChanging("COST_TempProcessTo");
                    _COST_TempProcessTo = value;
                    ReportPropertyChanged("COST_TempProcessTo");
                }
            }
        }
        private decimal? _COST_TempProcessTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_ChannelTempIs
        {
            get { return _COST_ChannelTempIs; }
            set
            {
                if (_COST_ChannelTempIs != value)
                {
                    ReportPropertyChanging("COST_ChannelTempIs");
                    _COST_ChannelTempIs = value;
                    ReportPropertyChanged("COST_ChannelTempIs");
                }
            }
        }
        private decimal? _COST_ChannelTempIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_ChannelTempTo
        {
            get { return _COST_ChannelTempTo; }
            set
            {
                if (_COST_ChannelTempTo != value)
                {
                    ReportPropertyChanging("COST_ChannelTempTo");
                    _COST_ChannelTempTo = value;
                    ReportPropertyChanged("COST_ChannelTempTo");
                }
            }
        }
        private decimal? _COST_ChannelTempTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_ProcTimeIs
        {
            get { return _COST_ProcTimeIs; }
            set
            {
                if (_COST_ProcTimeIs != value)
                {
                    ReportPropertyChanging("COST_ProcTimeIs");
                    _COST_ProcTimeIs = value;
                    ReportPropertyChanged("COST_ProcTimeIs");
                }
            }
        }
        private string _COST_ProcTimeIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_ProcTimeTo
        {
            get { return _COST_ProcTimeTo; }
            set
            {
                if (_COST_ProcTimeTo != value)
                {
                    ReportPropertyChanging("COST_ProcTimeTo");
                    _COST_ProcTimeTo = value;
                    ReportPropertyChanged("COST_ProcTimeTo");
                }
            }
        }
        private string _COST_ProcTimeTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_HardenTimeIs
        {
            get { return _COST_HardenTimeIs; }
            set
            {
                if (_COST_HardenTimeIs != value)
                {
                    ReportPropertyChanging("COST_HardenTimeIs");
                    _COST_HardenTimeIs = value;
                    ReportPropertyChanged("COST_HardenTimeIs");
                }
            }
        }
        private string _COST_HardenTimeIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_HardenTimeTo
        {
            get { return _COST_HardenTimeTo; }
            set
            {
                if (_COST_HardenTimeTo != value)
                {
                    ReportPropertyChanging("COST_HardenTimeTo");
                    _COST_HardenTimeTo = value;
                    ReportPropertyChanged("COST_HardenTimeTo");
                }
            }
        }
        private string _COST_HardenTimeTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_DockPressureIs
        {
            get { return _COST_DockPressureIs; }
            set
            {
                if (_COST_DockPressureIs != value)
                {
                    ReportPropertyChanging("COST_DockPressureIs");
                    _COST_DockPressureIs = value;
                    ReportPropertyChanged("COST_DockPressureIs");
                }
            }
        }
        private decimal? _COST_DockPressureIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_DockPressureTo
        {
            get { return _COST_DockPressureTo; }
            set
            {
                if (_COST_DockPressureTo != value)
                {
                    ReportPropertyChanging("COST_DockPressureTo");
                    _COST_DockPressureTo = value;
                    ReportPropertyChanged("COST_DockPressureTo");
                }
            }
        }
        private decimal? _COST_DockPressureTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_ProcPressureIs
        {
            get { return _COST_ProcPressureIs; }
            set
            {
                if (_COST_ProcPressureIs != value)
                {
                    ReportPropertyChanging("COST_ProcPressureIs");
                    _COST_ProcPressureIs = value;
                    ReportPropertyChanged("COST_ProcPressureIs");
                }
            }
        }
        private decimal? _COST_ProcPressureIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_ProcPressureTo
        {
            get { return _COST_ProcPressureTo; }
            set
            {
                if (_COST_ProcPressureTo != value)
                {
                    ReportPropertyChanging("COST_ProcPressureTo");
                    _COST_ProcPressureTo = value;
                    ReportPropertyChanged("COST_ProcPressureTo");
                }
            }
        }
        private decimal? _COST_ProcPressureTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_InstallPressureIs
        {
            get { return _COST_InstallPressureIs; }
            set
            {
                if (_COST_InstallPressureIs != value)
                {
                    ReportPropertyChanging("COST_InstallPressureIs");
                    _COST_InstallPressureIs = value;
                    ReportPropertyChanged("COST_InstallPressureIs");
                }
            }
        }
        private decimal? _COST_InstallPressureIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_InstallPressureTo
        {
            get { return _COST_InstallPressureTo; }
            set
            {
                if (_COST_InstallPressureTo != value)
                {
                    ReportPropertyChanging("COST_InstallPressureTo");
                    _COST_InstallPressureTo = value;
                    ReportPropertyChanged("COST_InstallPressureTo");
                }
            }
        }
        private decimal? _COST_InstallPressureTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_WorkPressureIs
        {
            get { return _COST_WorkPressureIs; }
            set
            {
                if (_COST_WorkPressureIs != value)
                {
                    ReportPropertyChanging("COST_WorkPressureIs");
                    _COST_WorkPressureIs = value;
                    ReportPropertyChanged("COST_WorkPressureIs");
                }
            }
        }
        private decimal? _COST_WorkPressureIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_WorkPressureTo
        {
            get { return _COST_WorkPressureTo; }
            set
            {
                if (_COST_WorkPressureTo != value)
                {
                    ReportPropertyChanging("COST_WorkPressureTo");
                    _COST_WorkPressureTo = value;
                    ReportPropertyChanged("COST_WorkPressureTo");
                }
            }
        }
        private decimal? _COST_WorkPressureTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_OverlappIs
        {
            get { return _COST_OverlappIs; }
            set
            {
                if (_COST_OverlappIs != value)
                {
                    ReportPropertyChanging("COST_OverlappIs");
                    _COST_OverlappIs = value;
                    ReportPropertyChanged("COST_OverlappIs");
                }
            }
        }
        private decimal? _COST_OverlappIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_OverlappTo
        {
            get { return _COST_OverlappTo; }
            set
            {
                if (_COST_OverlappTo != value)
                {
                    ReportPropertyChanging("COST_OverlappTo");
                    _COST_OverlappTo = value;
                    ReportPropertyChanged("COST_OverlappTo");
                }
            }
        }
        private decimal? _COST_OverlappTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_DrumDistanceIs
        {
            get { return _COST_DrumDistanceIs; }
            set
            {
                if (_COST_DrumDistanceIs != value)
                {
                    ReportPropertyChanging("COST_DrumDistanceIs");
                    _COST_DrumDistanceIs = value;
                    ReportPropertyChanged("COST_DrumDistanceIs");
                }
            }
        }
        private decimal? _COST_DrumDistanceIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_DrumDistanceTo
        {
            get { return _COST_DrumDistanceTo; }
            set
            {
                if (_COST_DrumDistanceTo != value)
                {
                    ReportPropertyChanging("COST_DrumDistanceTo");
                    _COST_DrumDistanceTo = value;
                    ReportPropertyChanged("COST_DrumDistanceTo");
                }
            }
        }
        private decimal? _COST_DrumDistanceTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_VacuumIs
        {
            get { return _COST_VacuumIs; }
            set
            {
                if (_COST_VacuumIs != value)
                {
                    ReportPropertyChanging("COST_VacuumIs");
                    _COST_VacuumIs = value;
                    ReportPropertyChanged("COST_VacuumIs");
                }
            }
        }
        private decimal? _COST_VacuumIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_VacuumTo
        {
            get { return _COST_VacuumTo; }
            set
            {
                if (_COST_VacuumTo != value)
                {
                    ReportPropertyChanging("COST_VacuumTo");
                    _COST_VacuumTo = value;
                    ReportPropertyChanged("COST_VacuumTo");
                }
            }
        }
        private decimal? _COST_VacuumTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_HeatingTimeIs
        {
            get { return _COST_HeatingTimeIs; }
            set
            {
                if (_COST_HeatingTimeIs != value)
                {
                    ReportPropertyChanging("COST_HeatingTimeIs");
                    _COST_HeatingTimeIs = value;
                    ReportPropertyChanged("COST_HeatingTimeIs");
                }
            }
        }
        private decimal? _COST_HeatingTimeIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_HeatingTimeTo
        {
            get { return _COST_HeatingTimeTo; }
            set
            {
                if (_COST_HeatingTimeTo != value)
                {
                    ReportPropertyChanging("COST_HeatingTimeTo");
                    _COST_HeatingTimeTo = value;
                    ReportPropertyChanged("COST_HeatingTimeTo");
                }
            }
        }
        private decimal? _COST_HeatingTimeTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_TractionIs
        {
            get { return _COST_TractionIs; }
            set
            {
                if (_COST_TractionIs != value)
                {
                    ReportPropertyChanging("COST_TractionIs");
                    _COST_TractionIs = value;
                    ReportPropertyChanged("COST_TractionIs");
                }
            }
        }
        private decimal? _COST_TractionIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_TractionTo
        {
            get { return _COST_TractionTo; }
            set
            {
                if (_COST_TractionTo != value)
                {
                    ReportPropertyChanging("COST_TractionTo");
                    _COST_TractionTo = value;
                    ReportPropertyChanged("COST_TractionTo");
                }
            }
        }
        private decimal? _COST_TractionTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_HumidityIs
        {
            get { return _COST_HumidityIs; }
            set
            {
                if (_COST_HumidityIs != value)
                {
                    ReportPropertyChanging("COST_HumidityIs");
                    _COST_HumidityIs = value;
                    ReportPropertyChanged("COST_HumidityIs");
                }
            }
        }
        private decimal? _COST_HumidityIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_HumidityTo
        {
            get { return _COST_HumidityTo; }
            set
            {
                if (_COST_HumidityTo != value)
                {
                    ReportPropertyChanging("COST_HumidityTo");
                    _COST_HumidityTo = value;
                    ReportPropertyChanged("COST_HumidityTo");
                }
            }
        }
        private decimal? _COST_HumidityTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_RoughnessIs
        {
            get { return _COST_RoughnessIs; }
            set
            {
                if (_COST_RoughnessIs != value)
                {
                    ReportPropertyChanging("COST_RoughnessIs");
                    _COST_RoughnessIs = value;
                    ReportPropertyChanged("COST_RoughnessIs");
                }
            }
        }
        private decimal? _COST_RoughnessIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_RoughnessTo
        {
            get { return _COST_RoughnessTo; }
            set
            {
                if (_COST_RoughnessTo != value)
                {
                    ReportPropertyChanging("COST_RoughnessTo");
                    _COST_RoughnessTo = value;
                    ReportPropertyChanged("COST_RoughnessTo");
                }
            }
        }
        private decimal? _COST_RoughnessTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_SurfaceSolidityIs
        {
            get { return _COST_SurfaceSolidityIs; }
            set
            {
                if (_COST_SurfaceSolidityIs != value)
                {
                    ReportPropertyChanging("COST_SurfaceSolidityIs");
                    _COST_SurfaceSolidityIs = value;
                    ReportPropertyChanged("COST_SurfaceSolidityIs");
                }
            }
        }
        private decimal? _COST_SurfaceSolidityIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_SurfaceSolidityTo
        {
            get { return _COST_SurfaceSolidityTo; }
            set
            {
                if (_COST_SurfaceSolidityTo != value)
                {
                    ReportPropertyChanging("COST_SurfaceSolidityTo");
                    _COST_SurfaceSolidityTo = value;
                    ReportPropertyChanged("COST_SurfaceSolidityTo");
                }
            }
        }
        private decimal? _COST_SurfaceSolidityTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_DocuMatCheckIs
        {
            get { return _COST_DocuMatCheckIs; }
            set
            {
                if (_COST_DocuMatCheckIs != value)
                {
                    ReportPropertyChanging("COST_DocuMatCheckIs");
                    _COST_DocuMatCheckIs = value;
                    ReportPropertyChanged("COST_DocuMatCheckIs");
                }
            }
        }
        private string _COST_DocuMatCheckIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_DokuMatCheckTo
        {
            get { return _COST_DokuMatCheckTo; }
            set
            {
                if (_COST_DokuMatCheckTo != value)
                {
                    ReportPropertyChanging("COST_DokuMatCheckTo");
                    _COST_DokuMatCheckTo = value;
                    ReportPropertyChanged("COST_DokuMatCheckTo");
                }
            }
        }
        private string _COST_DokuMatCheckTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_DocuTempIs
        {
            get { return _COST_DocuTempIs; }
            set
            {
                if (_COST_DocuTempIs != value)
                {
                    ReportPropertyChanging("COST_DocuTempIs");
                    _COST_DocuTempIs = value;
                    ReportPropertyChanged("COST_DocuTempIs");
                }
            }
        }
        private decimal? _COST_DocuTempIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_DocuTempTo
        {
            get { return _COST_DocuTempTo; }
            set
            {
                if (_COST_DocuTempTo != value)
                {
                    ReportPropertyChanging("COST_DocuTempTo");
                    _COST_DocuTempTo = value;
                    ReportPropertyChanged("COST_DocuTempTo");
                }
            }
        }
        private decimal? _COST_DocuTempTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_StateRecord
        {
            get { return _COST_StateRecord; }
            set
            {
                if (_COST_StateRecord != value)
                {
                    ReportPropertyChanging("COST_StateRecord");
                    _COST_StateRecord = value;
                    ReportPropertyChanged("COST_StateRecord");
                }
            }
        }
        private decimal? _COST_StateRecord;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_SupplierDelivered
        {
            get { return _COST_SupplierDelivered; }
            set
            {
                if (_COST_SupplierDelivered != value)
                {
                    ReportPropertyChanging("COST_SupplierDelivered");
                    _COST_SupplierDelivered = value;
                    ReportPropertyChanged("COST_SupplierDelivered");
                }
            }
        }
        private string _COST_SupplierDelivered;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_DeliveryNote
        {
            get { return _COST_DeliveryNote; }
            set
            {
                if (_COST_DeliveryNote != value)
                {
                    ReportPropertyChanging("COST_DeliveryNote");
                    _COST_DeliveryNote = value;
                    ReportPropertyChanged("COST_DeliveryNote");
                }
            }
        }
        private string _COST_DeliveryNote;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_DeliveryDate
        {
            get { return _COST_DeliveryDate; }
            set
            {
                if (_COST_DeliveryDate != value)
                {
                    ReportPropertyChanging("COST_DeliveryDate");
                    _COST_DeliveryDate = value;
                    ReportPropertyChanged("COST_DeliveryDate");
                }
            }
        }
        private DateTime? _COST_DeliveryDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_DeliveryQuantity
        {
            get { return _COST_DeliveryQuantity; }
            set
            {
                if (_COST_DeliveryQuantity != value)
                {
                    ReportPropertyChanging("COST_DeliveryQuantity");
                    _COST_DeliveryQuantity = value;
                    ReportPropertyChanged("COST_DeliveryQuantity");
                }
            }
        }
        private decimal? _COST_DeliveryQuantity;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_SupplierRemoved
        {
            get { return _COST_SupplierRemoved; }
            set
            {
                if (_COST_SupplierRemoved != value)
                {
                    ReportPropertyChanging("COST_SupplierRemoved");
                    _COST_SupplierRemoved = value;
                    ReportPropertyChanged("COST_SupplierRemoved");
                }
            }
        }
        private string _COST_SupplierRemoved;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_RemoveNote
        {
            get { return _COST_RemoveNote; }
            set
            {
                if (_COST_RemoveNote != value)
                {
                    ReportPropertyChanging("COST_RemoveNote");
                    _COST_RemoveNote = value;
                    ReportPropertyChanged("COST_RemoveNote");
                }
            }
        }
        private string _COST_RemoveNote;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_RemoveDate
        {
            get { return _COST_RemoveDate; }
            set
            {
                if (_COST_RemoveDate != value)
                {
                    ReportPropertyChanging("COST_RemoveDate");
                    _COST_RemoveDate = value;
                    ReportPropertyChanged("COST_RemoveDate");
                }
            }
        }
        private DateTime? _COST_RemoveDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_RemoveQuantity
        {
            get { return _COST_RemoveQuantity; }
            set
            {
                if (_COST_RemoveQuantity != value)
                {
                    ReportPropertyChanging("COST_RemoveQuantity");
                    _COST_RemoveQuantity = value;
                    ReportPropertyChanged("COST_RemoveQuantity");
                }
            }
        }
        private decimal? _COST_RemoveQuantity;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? COST_Control
        {
            get { return _COST_Control; }
            set
            {
                if (_COST_Control != value)
                {
                    ReportPropertyChanging("COST_Control");
                    _COST_Control = value;
                    ReportPropertyChanged("COST_Control");
                }
            }
        }
        private long? _COST_Control;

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
        public DateTime? COST_HardenTimeStart
        {
            get { return _COST_HardenTimeStart; }
            set
            {
                if (_COST_HardenTimeStart != value)
                {
                    ReportPropertyChanging("COST_HardenTimeStart");
                    _COST_HardenTimeStart = value;
                    ReportPropertyChanged("COST_HardenTimeStart");
                }
            }
        }
        private DateTime? _COST_HardenTimeStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_HardenTimeEnd
        {
            get { return _COST_HardenTimeEnd; }
            set
            {
                if (_COST_HardenTimeEnd != value)
                {
                    ReportPropertyChanging("COST_HardenTimeEnd");
                    _COST_HardenTimeEnd = value;
                    ReportPropertyChanged("COST_HardenTimeEnd");
                }
            }
        }
        private DateTime? _COST_HardenTimeEnd;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_ProcTimeStart
        {
            get { return _COST_ProcTimeStart; }
            set
            {
                if (_COST_ProcTimeStart != value)
                {
                    ReportPropertyChanging("COST_ProcTimeStart");
                    _COST_ProcTimeStart = value;
                    ReportPropertyChanged("COST_ProcTimeStart");
                }
            }
        }
        private DateTime? _COST_ProcTimeStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_ProcTimeEnd
        {
            get { return _COST_ProcTimeEnd; }
            set
            {
                if (_COST_ProcTimeEnd != value)
                {
                    ReportPropertyChanging("COST_ProcTimeEnd");
                    _COST_ProcTimeEnd = value;
                    ReportPropertyChanged("COST_ProcTimeEnd");
                }
            }
        }
        private DateTime? _COST_ProcTimeEnd;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_MixTimeStart
        {
            get { return _COST_MixTimeStart; }
            set
            {
                if (_COST_MixTimeStart != value)
                {
                    ReportPropertyChanging("COST_MixTimeStart");
                    _COST_MixTimeStart = value;
                    ReportPropertyChanged("COST_MixTimeStart");
                }
            }
        }
        private DateTime? _COST_MixTimeStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_MixTimeEnd
        {
            get { return _COST_MixTimeEnd; }
            set
            {
                if (_COST_MixTimeEnd != value)
                {
                    ReportPropertyChanging("COST_MixTimeEnd");
                    _COST_MixTimeEnd = value;
                    ReportPropertyChanged("COST_MixTimeEnd");
                }
            }
        }
        private DateTime? _COST_MixTimeEnd;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_PotLifeStart
        {
            get { return _COST_PotLifeStart; }
            set
            {
                if (_COST_PotLifeStart != value)
                {
                    ReportPropertyChanging("COST_PotLifeStart");
                    _COST_PotLifeStart = value;
                    ReportPropertyChanged("COST_PotLifeStart");
                }
            }
        }
        private DateTime? _COST_PotLifeStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_PotLifeEnd
        {
            get { return _COST_PotLifeEnd; }
            set
            {
                if (_COST_PotLifeEnd != value)
                {
                    ReportPropertyChanging("COST_PotLifeEnd");
                    _COST_PotLifeEnd = value;
                    ReportPropertyChanged("COST_PotLifeEnd");
                }
            }
        }
        private DateTime? _COST_PotLifeEnd;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_HeatingTimeStart
        {
            get { return _COST_HeatingTimeStart; }
            set
            {
                if (_COST_HeatingTimeStart != value)
                {
                    ReportPropertyChanging("COST_HeatingTimeStart");
                    _COST_HeatingTimeStart = value;
                    ReportPropertyChanged("COST_HeatingTimeStart");
                }
            }
        }
        private DateTime? _COST_HeatingTimeStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_HeatingTimeEnd
        {
            get { return _COST_HeatingTimeEnd; }
            set
            {
                if (_COST_HeatingTimeEnd != value)
                {
                    ReportPropertyChanging("COST_HeatingTimeEnd");
                    _COST_HeatingTimeEnd = value;
                    ReportPropertyChanged("COST_HeatingTimeEnd");
                }
            }
        }
        private DateTime? _COST_HeatingTimeEnd;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_SiteTimeStart
        {
            get { return _COST_SiteTimeStart; }
            set
            {
                if (_COST_SiteTimeStart != value)
                {
                    ReportPropertyChanging("COST_SiteTimeStart");
                    _COST_SiteTimeStart = value;
                    ReportPropertyChanged("COST_SiteTimeStart");
                }
            }
        }
        private DateTime? _COST_SiteTimeStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_SiteTimeEnd
        {
            get { return _COST_SiteTimeEnd; }
            set
            {
                if (_COST_SiteTimeEnd != value)
                {
                    ReportPropertyChanging("COST_SiteTimeEnd");
                    _COST_SiteTimeEnd = value;
                    ReportPropertyChanged("COST_SiteTimeEnd");
                }
            }
        }
        private DateTime? _COST_SiteTimeEnd;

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
