using System;
using CalveFen.Data;
using CalveFen.Data.Model.Abstracts;
#pragma warning disable CS1591

namespace CalveFen.Data.Model.Legacy.WCUSER
{
	public class JOBPOSCOST : CalveFen.Data.Model.Abstracts.DataModelBase 
	{
		
		public System.Guid COST_PK {
			get {
				return this.GetPropertyValue<System.Guid>("COST_PK");
			}
			set {
				this.SetPropertyValue<System.Guid>(value, "COST_PK");
			}
		}
		
		public System.Guid COST_JobPos_FK {
			get {
				return this.GetPropertyValue<System.Guid>("COST_JobPos_FK");
			}
			set {
				this.SetPropertyValue<System.Guid>(value, "COST_JobPos_FK");
			}
		}
		
		public string COST_Key {
			get {
				return this.GetPropertyValue<string>("COST_Key");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_Key");
			}
		}
		
		public string COST_Type {
			get {
				return this.GetPropertyValue<string>("COST_Type");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_Type");
			}
		}
		
		public string COST_Position {
			get {
				return this.GetPropertyValue<string>("COST_Position");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_Position");
			}
		}
		
		public string COST_WorkProc {
			get {
				return this.GetPropertyValue<string>("COST_WorkProc");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_WorkProc");
			}
		}
		
		public string COST_ProductGroup {
			get {
				return this.GetPropertyValue<string>("COST_ProductGroup");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_ProductGroup");
			}
		}
		
		public string COST_ItemNo {
			get {
				return this.GetPropertyValue<string>("COST_ItemNo");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_ItemNo");
			}
		}
		
		public string COST_Text1 {
			get {
				return this.GetPropertyValue<string>("COST_Text1");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_Text1");
			}
		}
		
		public string COST_Text2 {
			get {
				return this.GetPropertyValue<string>("COST_Text2");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_Text2");
			}
		}
		
		public string COST_Text3 {
			get {
				return this.GetPropertyValue<string>("COST_Text3");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_Text3");
			}
		}
		
		public System.Nullable<decimal> COST_PurchasePrice {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_PurchasePrice");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_PurchasePrice");
			}
		}
		
		public System.Nullable<System.DateTime> COST_PurchaseDate {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_PurchaseDate");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_PurchaseDate");
			}
		}
		
		public System.Nullable<decimal> COST_Quantity1 {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_Quantity1");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_Quantity1");
			}
		}
		
		public System.Nullable<decimal> COST_Quantity2 {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_Quantity2");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_Quantity2");
			}
		}
		
		public string COST_Unit {
			get {
				return this.GetPropertyValue<string>("COST_Unit");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_Unit");
			}
		}
		
		public System.Nullable<decimal> COST_Price1 {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_Price1");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_Price1");
			}
		}
		
		public System.Nullable<decimal> COST_Price2 {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_Price2");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_Price2");
			}
		}
		
		public System.Nullable<decimal> COST_VATRate {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_VATRate");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_VATRate");
			}
		}
		
		public string COST_Status {
			get {
				return this.GetPropertyValue<string>("COST_Status");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_Status");
			}
		}
		
		public System.Nullable<decimal> COST_Discount {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_Discount");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_Discount");
			}
		}
		
		public System.Nullable<bool> COST_FixedPrice {
			get {
				return this.GetPropertyValue<System.Nullable<bool>>("COST_FixedPrice");
			}
			set {
				this.SetPropertyValue<System.Nullable<bool>>(value, "COST_FixedPrice");
			}
		}

        public System.Nullable<bool> COST_WithEasyOfUse
        {
            get
            {
                return this.GetPropertyValue<System.Nullable<bool>>("COST_WithEasyOfUse");
            }
            set
            {
                this.SetPropertyValue<System.Nullable<bool>>(value, "COST_WithEasyOfUse");
            }
        }

        public System.Nullable<bool> COST_CarriagePaid
        {
            get
            {
                return this.GetPropertyValue<System.Nullable<bool>>("COST_CarriagePaid");
            }
            set
            {
                this.SetPropertyValue<System.Nullable<bool>>(value, "COST_CarriagePaid");
            }
        }

        public string COST_RevenueAccount
        {
            get
            {
                return this.GetPropertyValue<string>("COST_RevenueAccount");
            }
            set
            {
                this.SetPropertyValue<string>(value, "COST_RevenueAccount");
            }
        }
        public System.Nullable<decimal> COST_RevenuePrice {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_RevenuePrice");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_RevenuePrice");
			}
		}
		
		public System.Nullable<decimal> COST_RevenueMargin {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_RevenueMargin");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_RevenueMargin");
			}
		}
		
		public System.Nullable<bool> COST_GoverningPosition {
			get {
				return this.GetPropertyValue<System.Nullable<bool>>("COST_GoverningPosition");
			}
			set {
				this.SetPropertyValue<System.Nullable<bool>>(value, "COST_GoverningPosition");
			}
		}
		
		public System.Nullable<System.Guid> COST_Supplier_REF {
			get {
				return this.GetPropertyValue<System.Nullable<System.Guid>>("COST_Supplier_REF");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.Guid>>(value, "COST_Supplier_REF");
			}
		}
		
		public string COST_SupplierReference {
			get {
				return this.GetPropertyValue<string>("COST_SupplierReference");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_SupplierReference");
			}
		}
		
		public System.Nullable<int> COST_OnStock {
			get {
				return this.GetPropertyValue<System.Nullable<int>>("COST_OnStock");
			}
			set {
				this.SetPropertyValue<System.Nullable<int>>(value, "COST_OnStock");
			}
		}
		
		public System.Nullable<System.DateTime> COST_LastUsed {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_LastUsed");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_LastUsed");
			}
		}
		
		public System.Nullable<System.DateTime> COST_OrderDate {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_OrderDate");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_OrderDate");
			}
		}
		
		public string COST_Container {
			get {
				return this.GetPropertyValue<string>("COST_Container");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_Container");
			}
		}
		
		public System.Nullable<decimal> COST_Percentage {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_Percentage");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_Percentage");
			}
		}
		
		public string COST_Charge {
			get {
				return this.GetPropertyValue<string>("COST_Charge");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_Charge");
			}
		}
		
		public System.Nullable<decimal> COST_InletMeasurement {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_InletMeasurement");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_InletMeasurement");
			}
		}
		
		public System.Nullable<System.DateTime> COST_DurableIsDate {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_DurableIsDate");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_DurableIsDate");
			}
		}
		
		public System.Nullable<System.DateTime> COST_DurableToDate {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_DurableToDate");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_DurableToDate");
			}
		}
		
		public string COST_PotLifeIs {
			get {
				return this.GetPropertyValue<string>("COST_PotLifeIs");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_PotLifeIs");
			}
		}
		
		public string COST_PotlifeTo {
			get {
				return this.GetPropertyValue<string>("COST_PotlifeTo");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_PotlifeTo");
			}
		}
		
		public System.Nullable<decimal> COST_MatDurableIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_MatDurableIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_MatDurableIs");
			}
		}
		
		public System.Nullable<decimal> COST_MatDurableTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_MatDurableTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_MatDurableTo");
			}
		}
		
		public System.Nullable<decimal> COST_ResinVolumeIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_ResinVolumeIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_ResinVolumeIs");
			}
		}
		
		public System.Nullable<decimal> COST_ResinVolumeTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_ResinVolumeTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_ResinVolumeTo");
			}
		}
		
		public System.Nullable<decimal> COST_MixRatioIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_MixRatioIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_MixRatioIs");
			}
		}
		
		public System.Nullable<decimal> COST_MixRatioTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_MixRatioTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_MixRatioTo");
			}
		}
		
		public System.Nullable<decimal> COST_MixTimeIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_MixTimeIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_MixTimeIs");
			}
		}
		
		public System.Nullable<decimal> COST_MixTimeTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_MixTimeTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_MixTimeTo");
			}
		}
		
		public System.Nullable<decimal> COST_StorageTempIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_StorageTempIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_StorageTempIs");
			}
		}
		
		public System.Nullable<decimal> COST_StorageTempTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_StorageTempTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_StorageTempTo");
			}
		}
		
		public System.Nullable<decimal> COST_SoilTempIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_SoilTempIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_SoilTempIs");
			}
		}
		
		public System.Nullable<decimal> COST_SoilTempTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_SoilTempTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_SoilTempTo");
			}
		}
		
		public System.Nullable<decimal> COST_MatTempIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_MatTempIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_MatTempIs");
			}
		}
		
		public System.Nullable<decimal> COST_MatTempTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_MatTempTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_MatTempTo");
			}
		}
		
		public System.Nullable<decimal> COST_TempProcessIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_TempProcessIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_TempProcessIs");
			}
		}
		
		public System.Nullable<decimal> COST_TempProcessTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_TempProcessTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_TempProcessTo");
			}
		}
		
		public System.Nullable<decimal> COST_ChannelTempIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_ChannelTempIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_ChannelTempIs");
			}
		}
		
		public System.Nullable<decimal> COST_ChannelTempTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_ChannelTempTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_ChannelTempTo");
			}
		}
		
		public string COST_ProcTimeIs {
			get {
				return this.GetPropertyValue<string>("COST_ProcTimeIs");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_ProcTimeIs");
			}
		}
		
		public string COST_ProcTimeTo {
			get {
				return this.GetPropertyValue<string>("COST_ProcTimeTo");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_ProcTimeTo");
			}
		}
		
		public string COST_HardenTimeIs {
			get {
				return this.GetPropertyValue<string>("COST_HardenTimeIs");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_HardenTimeIs");
			}
		}
		
		public string COST_HardenTimeTo {
			get {
				return this.GetPropertyValue<string>("COST_HardenTimeTo");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_HardenTimeTo");
			}
		}
		
		public System.Nullable<decimal> COST_DockPressureIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_DockPressureIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_DockPressureIs");
			}
		}
		
		public System.Nullable<decimal> COST_DockPressureTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_DockPressureTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_DockPressureTo");
			}
		}
		
		public System.Nullable<decimal> COST_ProcPressureIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_ProcPressureIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_ProcPressureIs");
			}
		}
		
		public System.Nullable<decimal> COST_ProcPressureTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_ProcPressureTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_ProcPressureTo");
			}
		}
		
		public System.Nullable<decimal> COST_InstallPressureIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_InstallPressureIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_InstallPressureIs");
			}
		}
		
		public System.Nullable<decimal> COST_InstallPressureTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_InstallPressureTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_InstallPressureTo");
			}
		}
		
		public System.Nullable<decimal> COST_WorkPressureIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_WorkPressureIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_WorkPressureIs");
			}
		}
		
		public System.Nullable<decimal> COST_WorkPressureTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_WorkPressureTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_WorkPressureTo");
			}
		}
		
		public System.Nullable<decimal> COST_OverlappIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_OverlappIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_OverlappIs");
			}
		}
		
		public System.Nullable<decimal> COST_OverlappTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_OverlappTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_OverlappTo");
			}
		}
		
		public System.Nullable<decimal> COST_DrumDistanceIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_DrumDistanceIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_DrumDistanceIs");
			}
		}
		
		public System.Nullable<decimal> COST_DrumDistanceTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_DrumDistanceTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_DrumDistanceTo");
			}
		}
		
		public System.Nullable<decimal> COST_VacuumIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_VacuumIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_VacuumIs");
			}
		}
		
		public System.Nullable<decimal> COST_VacuumTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_VacuumTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_VacuumTo");
			}
		}
		
		public System.Nullable<decimal> COST_HeatingTimeIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_HeatingTimeIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_HeatingTimeIs");
			}
		}
		
		public System.Nullable<decimal> COST_HeatingTimeTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_HeatingTimeTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_HeatingTimeTo");
			}
		}
		
		public System.Nullable<decimal> COST_TractionIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_TractionIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_TractionIs");
			}
		}
		
		public System.Nullable<decimal> COST_TractionTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_TractionTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_TractionTo");
			}
		}
		
		public System.Nullable<decimal> COST_HumidityIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_HumidityIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_HumidityIs");
			}
		}
		
		public System.Nullable<decimal> COST_HumidityTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_HumidityTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_HumidityTo");
			}
		}
		
		public System.Nullable<decimal> COST_RoughnessIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_RoughnessIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_RoughnessIs");
			}
		}
		
		public System.Nullable<decimal> COST_RoughnessTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_RoughnessTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_RoughnessTo");
			}
		}
		
		public System.Nullable<decimal> COST_SurfaceSolidityIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_SurfaceSolidityIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_SurfaceSolidityIs");
			}
		}
		
		public System.Nullable<decimal> COST_SurfaceSolidityTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_SurfaceSolidityTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_SurfaceSolidityTo");
			}
		}
		
		public string COST_DocuMatCheckIs {
			get {
				return this.GetPropertyValue<string>("COST_DocuMatCheckIs");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_DocuMatCheckIs");
			}
		}
		
		public string COST_DokuMatCheckTo {
			get {
				return this.GetPropertyValue<string>("COST_DokuMatCheckTo");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_DokuMatCheckTo");
			}
		}
		
		public System.Nullable<decimal> COST_DocuTempIs {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_DocuTempIs");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_DocuTempIs");
			}
		}
		
		public System.Nullable<decimal> COST_DocuTempTo {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_DocuTempTo");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_DocuTempTo");
			}
		}
		
		public System.Nullable<decimal> COST_StateRecord {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_StateRecord");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_StateRecord");
			}
		}
		
		public string COST_SupplierDelivered {
			get {
				return this.GetPropertyValue<string>("COST_SupplierDelivered");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_SupplierDelivered");
			}
		}
		
		public string COST_DeliveryNote {
			get {
				return this.GetPropertyValue<string>("COST_DeliveryNote");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_DeliveryNote");
			}
		}
		
		public System.Nullable<System.DateTime> COST_DeliveryDate {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_DeliveryDate");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_DeliveryDate");
			}
		}
		
		public System.Nullable<decimal> COST_DeliveryQuantity {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_DeliveryQuantity");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_DeliveryQuantity");
			}
		}
		
		public string COST_SupplierRemoved {
			get {
				return this.GetPropertyValue<string>("COST_SupplierRemoved");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_SupplierRemoved");
			}
		}
		
		public string COST_RemoveNote {
			get {
				return this.GetPropertyValue<string>("COST_RemoveNote");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_RemoveNote");
			}
		}
		
		public System.Nullable<System.DateTime> COST_RemoveDate {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_RemoveDate");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_RemoveDate");
			}
		}
		
		public System.Nullable<decimal> COST_RemoveQuantity {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_RemoveQuantity");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_RemoveQuantity");
			}
		}
		
		public System.Nullable<long> COST_Control {
			get {
				return this.GetPropertyValue<System.Nullable<long>>("COST_Control");
			}
			set {
				this.SetPropertyValue<System.Nullable<long>>(value, "COST_Control");
			}
		}
		
		public System.Nullable<System.Guid> COST_Equipment_REF {
			get {
				return this.GetPropertyValue<System.Nullable<System.Guid>>("COST_Equipment_REF");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.Guid>>(value, "COST_Equipment_REF");
			}
		}
		
		public System.Nullable<System.Guid> COST_Operator_REF {
			get {
				return this.GetPropertyValue<System.Nullable<System.Guid>>("COST_Operator_REF");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.Guid>>(value, "COST_Operator_REF");
			}
		}
		
		public string COST_Memo {
			get {
				return this.GetPropertyValue<string>("COST_Memo");
			}
			set {
				this.SetPropertyValue<string>(value, "COST_Memo");
			}
		}
		
		public System.Nullable<System.DateTime> COST_HardenTimeStart {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_HardenTimeStart");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_HardenTimeStart");
			}
		}
		
		public System.Nullable<System.DateTime> COST_HardenTimeEnd {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_HardenTimeEnd");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_HardenTimeEnd");
			}
		}
		
		public System.Nullable<System.DateTime> COST_ProcTimeStart {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_ProcTimeStart");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_ProcTimeStart");
			}
		}
		
		public System.Nullable<System.DateTime> COST_ProcTimeEnd {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_ProcTimeEnd");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_ProcTimeEnd");
			}
		}
		
		public System.Nullable<System.DateTime> COST_MixTimeStart {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_MixTimeStart");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_MixTimeStart");
			}
		}
		
		public System.Nullable<System.DateTime> COST_MixTimeEnd {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_MixTimeEnd");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_MixTimeEnd");
			}
		}
		
		public System.Nullable<System.DateTime> COST_PotLifeStart {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_PotLifeStart");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_PotLifeStart");
			}
		}
		
		public System.Nullable<System.DateTime> COST_PotLifeEnd {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_PotLifeEnd");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_PotLifeEnd");
			}
		}
		
		public System.Nullable<System.DateTime> COST_HeatingTimeStart {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_HeatingTimeStart");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_HeatingTimeStart");
			}
		}
		
		public System.Nullable<System.DateTime> COST_HeatingTimeEnd {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_HeatingTimeEnd");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_HeatingTimeEnd");
			}
		}
		
		public System.Nullable<System.DateTime> COST_SiteTimeStart {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_SiteTimeStart");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_SiteTimeStart");
			}
		}
		
		public System.Nullable<System.DateTime> COST_SiteTimeEnd {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_SiteTimeEnd");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_SiteTimeEnd");
			}
		}
		
		public System.Nullable<int> COST_SortOrder {
			get {
				return this.GetPropertyValue<System.Nullable<int>>("COST_SortOrder");
			}
			set {
				this.SetPropertyValue<System.Nullable<int>>(value, "COST_SortOrder");
			}
		}
		
		public System.Nullable<decimal> COST_SysData {
			get {
				return this.GetPropertyValue<System.Nullable<decimal>>("COST_SysData");
			}
			set {
				this.SetPropertyValue<System.Nullable<decimal>>(value, "COST_SysData");
			}
		}
		
		public System.Nullable<System.DateTime> COST_Deleted {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_Deleted");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_Deleted");
			}
		}
		
		public System.Nullable<System.DateTime> COST_TimeStamp {
			get {
				return this.GetPropertyValue<System.Nullable<System.DateTime>>("COST_TimeStamp");
			}
			set {
				this.SetPropertyValue<System.Nullable<System.DateTime>>(value, "COST_TimeStamp");
			}
		}
	}
}
#pragma warning restore CS1591
