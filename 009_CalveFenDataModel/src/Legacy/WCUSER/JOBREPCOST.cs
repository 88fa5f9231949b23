/*
 * Holds one cost row as a flat set of typed properties, and keeps none of their values itself:
 * every getter asks DataModelBase's GetPropertyValue for a string key, and every setter hands the
 * value and the same key to SetPropertyValue. The key literal in each getter and setter is spelled
 * exactly like the property it sits in, and the type argument matches the property's declared
 * type. No property validates, converts or derives a value, and none reads another, so properties
 * can be set in any order. Many members come in pairs ending in Is and To, or Start and End, and
 * the two halves of each pair share a type.
 */
using System;
using CalveFen.Data.Model.Abstracts;


namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Adds no constructor, fields or methods to DataModelBase, so the base class alone decides
    /// what a fresh instance reads back for a key that was never set.
    /// </summary>
    public class JOBREPCOST : DataModelBase
    {

        /// <summary>
        /// One of only two non-nullable Guid properties; the other is COST_JobRepPos_FK. Unlike the
        /// _REF Guids further down, it can never hold null, so "not assigned" cannot be told apart
        /// from a stored Guid by looking for null.
        /// </summary>
        public System.Guid COST_PK
        {
            get
            {
                // The getter and setter must keep the same key literal: if only one were edited,
                // reads would look under a key that writes never fill, and the property would stop
                // round-tripping.
                return GetPropertyValue<System.Guid>("COST_PK");
            }
            set
            {
                SetPropertyValue(value, "COST_PK");
            }
        }
        
        /// <summary>
        /// Non-nullable like COST_PK, so callers cannot clear it by assigning null. Changing it to
        /// Nullable&lt;Guid&gt; would also mean changing the type argument in the getter below.
        /// </summary>
        public System.Guid COST_JobRepPos_FK
        {
            get
            {
                return GetPropertyValue<System.Guid>("COST_JobRepPos_FK");
            }
            set
            {
                SetPropertyValue(value, "COST_JobRepPos_FK");
            }
        }
        
        /// <summary>
        /// String properties accept null as well as any text; no length or format check runs before
        /// the value reaches SetPropertyValue.
        /// </summary>
        public string COST_Key
        {
            get
            {
                return GetPropertyValue<string>("COST_Key");
            }
            set
            {
                SetPropertyValue(value, "COST_Key");
            }
        }
        
        /// <summary>
        /// Stored under its own key and read by nothing else in this class; no value list is
        /// enforced here.
        /// </summary>
        public string COST_Type
        {
            get
            {
                return GetPropertyValue<string>("COST_Type");
            }
            set
            {
                SetPropertyValue(value, "COST_Type");
            }
        }
        
        /// <summary>
        /// Held as text, not as a number, so sorting these values orders them as strings: for
        /// example, "10" sorts before "9" under ordinal comparison.
        /// </summary>
        public string COST_Position
        {
            get
            {
                return GetPropertyValue<string>("COST_Position");
            }
            set
            {
                SetPropertyValue(value, "COST_Position");
            }
        }
        
        /// <summary>
        /// Independent text value; setting it changes no other property.
        /// </summary>
        public string COST_ProductGroup
        {
            get
            {
                return GetPropertyValue<string>("COST_ProductGroup");
            }
            set
            {
                SetPropertyValue(value, "COST_ProductGroup");
            }
        }
        
        /// <summary>
        /// Plain string key-value pass-through, like the other text members; an empty string and
        /// null are both passed on unchanged.
        /// </summary>
        public string COST_ItemNo
        {
            get
            {
                return GetPropertyValue<string>("COST_ItemNo");
            }
            set
            {
                SetPropertyValue(value, "COST_ItemNo");
            }
        }
        
        /// <summary>
        /// Read and written only through the "COST_WorkProc" key, with no transformation on either
        /// side.
        /// </summary>
        public string COST_WorkProc
        {
            get
            {
                return GetPropertyValue<string>("COST_WorkProc");
            }
            set
            {
                SetPropertyValue(value, "COST_WorkProc");
            }
        }
        
        /// <summary>
        /// COST_Text1, COST_Text2 and COST_Text3 are three separate keys; writing one leaves the
        /// other two as they were.
        /// </summary>
        public string COST_Text1
        {
            get
            {
                return GetPropertyValue<string>("COST_Text1");
            }
            set
            {
                SetPropertyValue(value, "COST_Text1");
            }
        }
        
        public string COST_Text2
        {
            get
            {
                return GetPropertyValue<string>("COST_Text2");
            }
            set
            {
                SetPropertyValue(value, "COST_Text2");
            }
        }
        
        public string COST_Text3
        {
            get
            {
                return GetPropertyValue<string>("COST_Text3");
            }
            set
            {
                SetPropertyValue(value, "COST_Text3");
            }
        }
        
        /// <summary>
        /// Nullable&lt;decimal&gt; keeps "no value" apart from zero: assigning 0m stores a zero,
        /// while assigning null stores no value. Reading .Value while it is null throws
        /// InvalidOperationException, so callers should check HasValue or use GetValueOrDefault().
        /// </summary>
        public Nullable<decimal> COST_PurchasePrice
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_PurchasePrice");
            }
            set
            {
                SetPropertyValue(value, "COST_PurchasePrice");
            }
        }
        
        /// <summary>
        /// The setter passes the DateTime through as given, Kind included; nothing here converts
        /// between local time and UTC.
        /// </summary>
        public Nullable<System.DateTime> COST_PurchaseDate
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_PurchaseDate");
            }
            set
            {
                SetPropertyValue(value, "COST_PurchaseDate");
            }
        }
        
        /// <summary>
        /// COST_Quantity1 and COST_Quantity2 are unrelated as far as this class goes; neither is
        /// computed from the other.
        /// </summary>
        public Nullable<decimal> COST_Quantity1
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_Quantity1");
            }
            set
            {
                SetPropertyValue(value, "COST_Quantity1");
            }
        }
        
        public Nullable<decimal> COST_Quantity2
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_Quantity2");
            }
            set
            {
                SetPropertyValue(value, "COST_Quantity2");
            }
        }
        
        /// <summary>
        /// Stored as free text next to the quantities; nothing here checks that a quantity and its
        /// unit are set together.
        /// </summary>
        public string COST_Unit
        {
            get
            {
                return GetPropertyValue<string>("COST_Unit");
            }
            set
            {
                SetPropertyValue(value, "COST_Unit");
            }
        }
        
        /// <summary>
        /// No total is derived here: with COST_Quantity1 = 3 and COST_Price1 = 10, no property
        /// reads 30 unless a caller writes that value somewhere.
        /// </summary>
        public Nullable<decimal> COST_Price1
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_Price1");
            }
            set
            {
                SetPropertyValue(value, "COST_Price1");
            }
        }
        
        /// <summary>
        /// A second independent price slot, with its own key and no link to COST_Price1.
        /// </summary>
        public Nullable<decimal> COST_Price2
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_Price2");
            }
            set
            {
                SetPropertyValue(value, "COST_Price2");
            }
        }
        
        /// <summary>
        /// Any decimal is accepted, including negative values or values above 100; whether 19 or
        /// 0.19 is meant is not fixed by this code.
        /// </summary>
        public Nullable<decimal> COST_VATRate
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_VATRate");
            }
            set
            {
                SetPropertyValue(value, "COST_VATRate");
            }
        }
        
        public string COST_Container
        {
            get
            {
                return GetPropertyValue<string>("COST_Container");
            }
            set
            {
                SetPropertyValue(value, "COST_Container");
            }
        }
        
        /// <summary>
        /// Like COST_VATRate, it has no range check and no rule about scale; the setter stores
        /// whatever decimal it receives.
        /// </summary>
        public Nullable<decimal> COST_Percentage
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_Percentage");
            }
            set
            {
                SetPropertyValue(value, "COST_Percentage");
            }
        }
        
        /// <summary>
        /// Text value kept apart from the numeric members; nothing parses it.
        /// </summary>
        public string COST_Charge
        {
            get
            {
                return GetPropertyValue<string>("COST_Charge");
            }
            set
            {
                SetPropertyValue(value, "COST_Charge");
            }
        }
        
        /// <summary>
        /// Nullable decimal with no unit attached; its unit, if any, lives outside this class.
        /// </summary>
        public Nullable<decimal> COST_InletMeasurement
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_InletMeasurement");
            }
            set
            {
                SetPropertyValue(value, "COST_InletMeasurement");
            }
        }
        
        /// <summary>
        /// COST_DurableIsDate and COST_DurableToDate are both nullable DateTime values, and nothing
        /// checks their order or that both are set together.
        /// </summary>
        public Nullable<System.DateTime> COST_DurableIsDate
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_DurableIsDate");
            }
            set
            {
                SetPropertyValue(value, "COST_DurableIsDate");
            }
        }
        
        public Nullable<System.DateTime> COST_DurableToDate
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_DurableToDate");
            }
            set
            {
                SetPropertyValue(value, "COST_DurableToDate");
            }
        }
        
        /// <summary>
        /// This Is/To pair is text, while COST_PotLifeStart and COST_PotLifeEnd further down are
        /// DateTime, so time arithmetic on these two needs parsing first.
        /// </summary>
        public string COST_PotLifeIs
        {
            get
            {
                return GetPropertyValue<string>("COST_PotLifeIs");
            }
            set
            {
                SetPropertyValue(value, "COST_PotLifeIs");
            }
        }
        
        /// <summary>
        /// The key literal uses "Potlife" with a lower-case l, matching this property's name, so
        /// lookups under "COST_PotLifeTo" would not find this value.
        /// </summary>
        public string COST_PotlifeTo
        {
            get
            {
                return GetPropertyValue<string>("COST_PotlifeTo");
            }
            set
            {
                SetPropertyValue(value, "COST_PotlifeTo");
            }
        }
        
        /// <summary>
        /// For the decimal Is/To pairs, each half is nullable on its own, so one half may hold a
        /// value while the other is null.
        /// </summary>
        public Nullable<decimal> COST_MatDurableIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_MatDurableIs");
            }
            set
            {
                SetPropertyValue(value, "COST_MatDurableIs");
            }
        }
        
        public Nullable<decimal> COST_MatDurableTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_MatDurableTo");
            }
            set
            {
                SetPropertyValue(value, "COST_MatDurableTo");
            }
        }
        
        /// <summary>
        /// Independent decimal pair; the setter does not compare COST_ResinVolumeIs with
        /// COST_ResinVolumeTo.
        /// </summary>
        public Nullable<decimal> COST_ResinVolumeIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_ResinVolumeIs");
            }
            set
            {
                SetPropertyValue(value, "COST_ResinVolumeIs");
            }
        }
        
        public Nullable<decimal> COST_ResinVolumeTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_ResinVolumeTo");
            }
            set
            {
                SetPropertyValue(value, "COST_ResinVolumeTo");
            }
        }
        
        /// <summary>
        /// Kept as a single decimal rather than two parts, so a ratio such as 2:1 must be encoded
        /// by callers, for example as 2.
        /// </summary>
        public Nullable<decimal> COST_MixRatioIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_MixRatioIs");
            }
            set
            {
                SetPropertyValue(value, "COST_MixRatioIs");
            }
        }
        
        public Nullable<decimal> COST_MixRatioTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_MixRatioTo");
            }
            set
            {
                SetPropertyValue(value, "COST_MixRatioTo");
            }
        }
        
        /// <summary>
        /// Decimal, unlike COST_MixTimeStart and COST_MixTimeEnd further down, which are DateTime;
        /// the two groups are separate keys and neither is derived from the other.
        /// </summary>
        public Nullable<decimal> COST_MixTimeIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_MixTimeIs");
            }
            set
            {
                SetPropertyValue(value, "COST_MixTimeIs");
            }
        }
        
        public Nullable<decimal> COST_MixTimeTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_MixTimeTo");
            }
            set
            {
                SetPropertyValue(value, "COST_MixTimeTo");
            }
        }
        
        /// <summary>
        /// The temperature pairs that follow (storage, soil, material, process and channel) are all
        /// nullable decimal values with no scale or unit enforced here.
        /// </summary>
        public Nullable<decimal> COST_StorageTempIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_StorageTempIs");
            }
            set
            {
                SetPropertyValue(value, "COST_StorageTempIs");
            }
        }
        
        public Nullable<decimal> COST_StorageTempTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_StorageTempTo");
            }
            set
            {
                SetPropertyValue(value, "COST_StorageTempTo");
            }
        }
        
        /// <summary>
        /// Independent pair; writing COST_SoilTempIs leaves COST_SoilTempTo untouched.
        /// </summary>
        public Nullable<decimal> COST_SoilTempIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_SoilTempIs");
            }
            set
            {
                SetPropertyValue(value, "COST_SoilTempIs");
            }
        }
        
        public Nullable<decimal> COST_SoilTempTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_SoilTempTo");
            }
            set
            {
                SetPropertyValue(value, "COST_SoilTempTo");
            }
        }
        
        /// <summary>
        /// Same pass-through pattern; a null here is simply stored as no value.
        /// </summary>
        public Nullable<decimal> COST_MatTempIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_MatTempIs");
            }
            set
            {
                SetPropertyValue(value, "COST_MatTempIs");
            }
        }
        
        public Nullable<decimal> COST_MatTempTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_MatTempTo");
            }
            set
            {
                SetPropertyValue(value, "COST_MatTempTo");
            }
        }
        
        /// <summary>
        /// Word order in the name differs from the other temperature pairs ("TempProcess" rather
        /// than "ProcessTemp"); the key literal follows the property name exactly.
        /// </summary>
        public Nullable<decimal> COST_TempProcessIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_TempProcessIs");
            }
            set
            {
                SetPropertyValue(value, "COST_TempProcessIs");
            }
        }
        
        public Nullable<decimal> COST_TempProcessTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_TempProcessTo");
            }
            set
            {
                SetPropertyValue(value, "COST_TempProcessTo");
            }
        }
        
        /// <summary>
        /// Last of the temperature pairs; no comparison against any other temperature is made.
        /// </summary>
        public Nullable<decimal> COST_ChannelTempIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_ChannelTempIs");
            }
            set
            {
                SetPropertyValue(value, "COST_ChannelTempIs");
            }
        }
        
        public Nullable<decimal> COST_ChannelTempTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_ChannelTempTo");
            }
            set
            {
                SetPropertyValue(value, "COST_ChannelTempTo");
            }
        }
        
        /// <summary>
        /// Text, while COST_ProcTimeStart and COST_ProcTimeEnd are DateTime; a value such as "45"
        /// here is not linked to the difference between those two dates.
        /// </summary>
        public string COST_ProcTimeIs
        {
            get
            {
                return GetPropertyValue<string>("COST_ProcTimeIs");
            }
            set
            {
                SetPropertyValue(value, "COST_ProcTimeIs");
            }
        }
        
        public string COST_ProcTimeTo
        {
            get
            {
                return GetPropertyValue<string>("COST_ProcTimeTo");
            }
            set
            {
                SetPropertyValue(value, "COST_ProcTimeTo");
            }
        }
        
        /// <summary>
        /// Also text, as with COST_ProcTimeIs; any numeric use requires parsing by the caller.
        /// </summary>
        public string COST_HardenTimeIs
        {
            get
            {
                return GetPropertyValue<string>("COST_HardenTimeIs");
            }
            set
            {
                SetPropertyValue(value, "COST_HardenTimeIs");
            }
        }
        
        public string COST_HardenTimeTo
        {
            get
            {
                return GetPropertyValue<string>("COST_HardenTimeTo");
            }
            set
            {
                SetPropertyValue(value, "COST_HardenTimeTo");
            }
        }
        
        /// <summary>
        /// The pressure pairs (dock, process, install and work) are nullable decimal values with no
        /// unit or range check.
        /// </summary>
        public Nullable<decimal> COST_DockPressureIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_DockPressureIs");
            }
            set
            {
                SetPropertyValue(value, "COST_DockPressureIs");
            }
        }
        
        public Nullable<decimal> COST_DockPressureTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_DockPressureTo");
            }
            set
            {
                SetPropertyValue(value, "COST_DockPressureTo");
            }
        }
        
        /// <summary>
        /// Independent of COST_DockPressureIs and COST_DockPressureTo; each pressure pair has its
        /// own keys.
        /// </summary>
        public Nullable<decimal> COST_ProcPressureIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_ProcPressureIs");
            }
            set
            {
                SetPropertyValue(value, "COST_ProcPressureIs");
            }
        }
        
        public Nullable<decimal> COST_ProcPressureTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_ProcPressureTo");
            }
            set
            {
                SetPropertyValue(value, "COST_ProcPressureTo");
            }
        }
        
        /// <summary>
        /// Same shape as the other pressure pairs; values pass through unchanged.
        /// </summary>
        public Nullable<decimal> COST_InstallPressureIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_InstallPressureIs");
            }
            set
            {
                SetPropertyValue(value, "COST_InstallPressureIs");
            }
        }
        
        public Nullable<decimal> COST_InstallPressureTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_InstallPressureTo");
            }
            set
            {
                SetPropertyValue(value, "COST_InstallPressureTo");
            }
        }
        
        /// <summary>
        /// Last pressure pair; nothing orders Is against To.
        /// </summary>
        public Nullable<decimal> COST_WorkPressureIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_WorkPressureIs");
            }
            set
            {
                SetPropertyValue(value, "COST_WorkPressureIs");
            }
        }
        
        public Nullable<decimal> COST_WorkPressureTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_WorkPressureTo");
            }
            set
            {
                SetPropertyValue(value, "COST_WorkPressureTo");
            }
        }
        
        /// <summary>
        /// The key literal repeats the property name exactly, "Overlapp" included, so any renaming
        /// must change both name and literals together.
        /// </summary>
        public Nullable<decimal> COST_OverlappIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_OverlappIs");
            }
            set
            {
                SetPropertyValue(value, "COST_OverlappIs");
            }
        }
        
        public Nullable<decimal> COST_OverlappTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_OverlappTo");
            }
            set
            {
                SetPropertyValue(value, "COST_OverlappTo");
            }
        }
        
        /// <summary>
        /// Nullable decimal pair; null and zero remain distinct values.
        /// </summary>
        public Nullable<decimal> COST_DrumDistanceIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_DrumDistanceIs");
            }
            set
            {
                SetPropertyValue(value, "COST_DrumDistanceIs");
            }
        }
        
        public Nullable<decimal> COST_DrumDistanceTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_DrumDistanceTo");
            }
            set
            {
                SetPropertyValue(value, "COST_DrumDistanceTo");
            }
        }
        
        /// <summary>
        /// Independent decimal pair; no sign convention is enforced, so negative readings are
        /// accepted.
        /// </summary>
        public Nullable<decimal> COST_VacuumIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_VacuumIs");
            }
            set
            {
                SetPropertyValue(value, "COST_VacuumIs");
            }
        }
        
        public Nullable<decimal> COST_VacuumTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_VacuumTo");
            }
            set
            {
                SetPropertyValue(value, "COST_VacuumTo");
            }
        }
        
        /// <summary>
        /// Decimal pair, separate from COST_HeatingTimeStart and COST_HeatingTimneEnd further down;
        /// neither is computed from the other.
        /// </summary>
        public Nullable<decimal> COST_HeatingTimeIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_HeatingTimeIs");
            }
            set
            {
                SetPropertyValue(value, "COST_HeatingTimeIs");
            }
        }
        
        public Nullable<decimal> COST_HeatingTimeTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_HeatingTimeTo");
            }
            set
            {
                SetPropertyValue(value, "COST_HeatingTimeTo");
            }
        }
        
        /// <summary>
        /// Same Is/To decimal pattern; the setter does not clamp or round.
        /// </summary>
        public Nullable<decimal> COST_TractionIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_TractionIs");
            }
            set
            {
                SetPropertyValue(value, "COST_TractionIs");
            }
        }
        
        public Nullable<decimal> COST_TractionTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_TractionTo");
            }
            set
            {
                SetPropertyValue(value, "COST_TractionTo");
            }
        }
        
        /// <summary>
        /// Any decimal is accepted, so values above 100 are not rejected here.
        /// </summary>
        public Nullable<decimal> COST_HumidityIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_HumidityIs");
            }
            set
            {
                SetPropertyValue(value, "COST_HumidityIs");
            }
        }
        
        public Nullable<decimal> COST_HumidityTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_HumidityTo");
            }
            set
            {
                SetPropertyValue(value, "COST_HumidityTo");
            }
        }
        
        /// <summary>
        /// Independent decimal pair with its own keys.
        /// </summary>
        public Nullable<decimal> COST_RoughnessIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_RoughnessIs");
            }
            set
            {
                SetPropertyValue(value, "COST_RoughnessIs");
            }
        }
        
        public Nullable<decimal> COST_RoughnessTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_RoughnessTo");
            }
            set
            {
                SetPropertyValue(value, "COST_RoughnessTo");
            }
        }
        
        /// <summary>
        /// Same pattern as the pairs above; each half can be cleared alone by assigning null.
        /// </summary>
        public Nullable<decimal> COST_SurfaceSolidityIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_SurfaceSolidityIs");
            }
            set
            {
                SetPropertyValue(value, "COST_SurfaceSolidityIs");
            }
        }
        
        public Nullable<decimal> COST_SurfaceSolidityTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_SurfaceSolidityTo");
            }
            set
            {
                SetPropertyValue(value, "COST_SurfaceSolidityTo");
            }
        }
        
        /// <summary>
        /// The keys of this text pair differ in more than the suffix ("COST_DocuMatCheckIs" here,
        /// "COST_DokuMatCheckTo" next), so code that builds the To key by swapping Is for To would
        /// look up a key this class never writes.
        /// </summary>
        public string COST_DocuMatCheckIs
        {
            get
            {
                return GetPropertyValue<string>("COST_DocuMatCheckIs");
            }
            set
            {
                SetPropertyValue(value, "COST_DocuMatCheckIs");
            }
        }
        
        public string COST_DokuMatCheckTo
        {
            get
            {
                return GetPropertyValue<string>("COST_DokuMatCheckTo");
            }
            set
            {
                SetPropertyValue(value, "COST_DokuMatCheckTo");
            }
        }
        
        /// <summary>
        /// Back to the "Docu" spelling for both halves; this decimal pair has matching stems.
        /// </summary>
        public Nullable<decimal> COST_DocuTempIs
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_DocuTempIs");
            }
            set
            {
                SetPropertyValue(value, "COST_DocuTempIs");
            }
        }
        
        public Nullable<decimal> COST_DocuTempTo
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_DocuTempTo");
            }
            set
            {
                SetPropertyValue(value, "COST_DocuTempTo");
            }
        }
        
        /// <summary>
        /// Decimal, while COST_Status below is a string; the two use different keys, and setting
        /// one does not update the other.
        /// </summary>
        public Nullable<decimal> COST_StateRecord
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_StateRecord");
            }
            set
            {
                SetPropertyValue(value, "COST_StateRecord");
            }
        }
        
        /// <summary>
        /// Text value; no list of allowed states is checked here.
        /// </summary>
        public string COST_Status
        {
            get
            {
                return GetPropertyValue<string>("COST_Status");
            }
            set
            {
                SetPropertyValue(value, "COST_Status");
            }
        }
        
        /// <summary>
        /// Not applied to any price in this class; a discount of 10 leaves COST_Price1 and
        /// COST_RevenuePrice as they were.
        /// </summary>
        public Nullable<decimal> COST_Discount
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_Discount");
            }
            set
            {
                SetPropertyValue(value, "COST_Discount");
            }
        }
        
        /// <summary>
        /// Nullable&lt;bool&gt; has three states: true, false and null. A check such as
        /// COST_FixedPrice == true treats null as not fixed, and GetValueOrDefault() also yields
        /// false for null.
        /// </summary>
        public Nullable<bool> COST_FixedPrice
        {
            get
            {
                return GetPropertyValue<Nullable<bool>>("COST_FixedPrice");
            }
            set
            {
                SetPropertyValue(value, "COST_FixedPrice");
            }
        }
        
        /// <summary>
        /// One of four nullable bool flags in the class, along with COST_FixedPrice,
        /// COST_CarriagePaid and COST_GoverningPosition; each is stored independently.
        /// </summary>
        public Nullable<bool> COST_WithEasyOfUse
        {
            get
            {
                return GetPropertyValue<Nullable<bool>>("COST_WithEasyOfUse");
            }
            set
            {
                SetPropertyValue(value, "COST_WithEasyOfUse");
            }
        }
        
        /// <summary>
        /// Tri-state like the other flags; callers decide how null is treated.
        /// </summary>
        public Nullable<bool> COST_CarriagePaid
        {
            get
            {
                return GetPropertyValue<Nullable<bool>>("COST_CarriagePaid");
            }
            set
            {
                SetPropertyValue(value, "COST_CarriagePaid");
            }
        }
        
        /// <summary>
        /// Kept as text, so account values with leading zeros are not lost to numeric conversion
        /// here.
        /// </summary>
        public string COST_RevenueAccount
        {
            get
            {
                return GetPropertyValue<string>("COST_RevenueAccount");
            }
            set
            {
                SetPropertyValue(value, "COST_RevenueAccount");
            }
        }
        
        /// <summary>
        /// Not computed from COST_PurchasePrice: with a purchase price of 100 and a revenue price
        /// of 120, COST_RevenueMargin still reads whatever was last assigned to it, or its unset
        /// value.
        /// </summary>
        public Nullable<decimal> COST_RevenuePrice
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_RevenuePrice");
            }
            set
            {
                SetPropertyValue(value, "COST_RevenuePrice");
            }
        }
        
        /// <summary>
        /// Stored, not derived; keeping it in step with the two prices is up to the caller.
        /// </summary>
        public Nullable<decimal> COST_RevenueMargin
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_RevenueMargin");
            }
            set
            {
                SetPropertyValue(value, "COST_RevenueMargin");
            }
        }
        
        /// <summary>
        /// Another tri-state flag with its own key; nothing here makes at most one record hold
        /// true.
        /// </summary>
        public Nullable<bool> COST_GoverningPosition
        {
            get
            {
                return GetPropertyValue<Nullable<bool>>("COST_GoverningPosition");
            }
            set
            {
                SetPropertyValue(value, "COST_GoverningPosition");
            }
        }
        
        /// <summary>
        /// Nullable Guid, so null is available to mean "no reference", unlike COST_PK and
        /// COST_JobRepPos_FK.
        /// </summary>
        public Nullable<System.Guid> COST_Supplier_REF
        {
            get
            {
                return GetPropertyValue<Nullable<System.Guid>>("COST_Supplier_REF");
            }
            set
            {
                SetPropertyValue(value, "COST_Supplier_REF");
            }
        }
        
        /// <summary>
        /// A separate text key next to COST_Supplier_REF; setting one leaves the other unchanged.
        /// </summary>
        public string COST_SupplierReference
        {
            get
            {
                return GetPropertyValue<string>("COST_SupplierReference");
            }
            set
            {
                SetPropertyValue(value, "COST_SupplierReference");
            }
        }
        
        /// <summary>
        /// The delivery group holds text, a DateTime and a decimal under separate keys; none of
        /// them requires the others to be set.
        /// </summary>
        public string COST_SupplierDelivered
        {
            get
            {
                return GetPropertyValue<string>("COST_SupplierDelivered");
            }
            set
            {
                SetPropertyValue(value, "COST_SupplierDelivered");
            }
        }
        
        /// <summary>
        /// Free text with no format check.
        /// </summary>
        public string COST_DeliveryNote
        {
            get
            {
                return GetPropertyValue<string>("COST_DeliveryNote");
            }
            set
            {
                SetPropertyValue(value, "COST_DeliveryNote");
            }
        }
        
        /// <summary>
        /// Nullable DateTime, passed through without time zone conversion.
        /// </summary>
        public Nullable<System.DateTime> COST_DeliveryDate
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_DeliveryDate");
            }
            set
            {
                SetPropertyValue(value, "COST_DeliveryDate");
            }
        }
        
        /// <summary>
        /// Independent of COST_Quantity1, COST_Quantity2 and COST_RemoveQuantity; no stock balance
        /// is computed here.
        /// </summary>
        public Nullable<decimal> COST_DeliveryQuantity
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_DeliveryQuantity");
            }
            set
            {
                SetPropertyValue(value, "COST_DeliveryQuantity");
            }
        }
        
        /// <summary>
        /// The remove group mirrors the delivery group field for field, but under its own keys.
        /// </summary>
        public string COST_SupplierRemoved
        {
            get
            {
                return GetPropertyValue<string>("COST_SupplierRemoved");
            }
            set
            {
                SetPropertyValue(value, "COST_SupplierRemoved");
            }
        }
        
        /// <summary>
        /// Text, stored as given.
        /// </summary>
        public string COST_RemoveNote
        {
            get
            {
                return GetPropertyValue<string>("COST_RemoveNote");
            }
            set
            {
                SetPropertyValue(value, "COST_RemoveNote");
            }
        }
        
        /// <summary>
        /// Nothing checks that this date is later than COST_DeliveryDate.
        /// </summary>
        public Nullable<System.DateTime> COST_RemoveDate
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_RemoveDate");
            }
            set
            {
                SetPropertyValue(value, "COST_RemoveDate");
            }
        }
        
        /// <summary>
        /// Any decimal is accepted, including one larger than COST_DeliveryQuantity.
        /// </summary>
        public Nullable<decimal> COST_RemoveQuantity
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_RemoveQuantity");
            }
            set
            {
                SetPropertyValue(value, "COST_RemoveQuantity");
            }
        }
        
        /// <summary>
        /// One of two nullable int properties, with COST_SortOrder. Assigning a decimal here needs
        /// an explicit cast, which truncates toward zero: (int)2.7m gives 2.
        /// </summary>
        public Nullable<int> COST_OnStock
        {
            get
            {
                return GetPropertyValue<Nullable<int>>("COST_OnStock");
            }
            set
            {
                SetPropertyValue(value, "COST_OnStock");
            }
        }
        
        /// <summary>
        /// Not updated automatically by any getter or setter; it changes only when assigned.
        /// </summary>
        public Nullable<System.DateTime> COST_LastUsed
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_LastUsed");
            }
            set
            {
                SetPropertyValue(value, "COST_LastUsed");
            }
        }
        
        /// <summary>
        /// Plain nullable DateTime, with no relation enforced to the delivery or remove dates.
        /// </summary>
        public Nullable<System.DateTime> COST_OrderDate
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_OrderDate");
            }
            set
            {
                SetPropertyValue(value, "COST_OrderDate");
            }
        }
        
        /// <summary>
        /// Nullable Guid reference like COST_Supplier_REF; null and any Guid are stored as
        /// different values.
        /// </summary>
        public Nullable<System.Guid> COST_Equipment_REF
        {
            get
            {
                return GetPropertyValue<Nullable<System.Guid>>("COST_Equipment_REF");
            }
            set
            {
                SetPropertyValue(value, "COST_Equipment_REF");
            }
        }
        
        /// <summary>
        /// Same nullable Guid pattern, with an independent key.
        /// </summary>
        public Nullable<System.Guid> COST_Operator_REF
        {
            get
            {
                return GetPropertyValue<Nullable<System.Guid>>("COST_Operator_REF");
            }
            set
            {
                SetPropertyValue(value, "COST_Operator_REF");
            }
        }
        
        /// <summary>
        /// Free text with no length check in this class.
        /// </summary>
        public string COST_Memo
        {
            get
            {
                return GetPropertyValue<string>("COST_Memo");
            }
            set
            {
                SetPropertyValue(value, "COST_Memo");
            }
        }
        
        /// <summary>
        /// For the Start/End DateTime pairs, subtracting two Nullable&lt;DateTime&gt; values yields
        /// a TimeSpan? that is null if either side is null. With a start of 10:00 and an end of
        /// 10:45, End minus Start gives 45 minutes. Nothing checks that End is later than Start.
        /// </summary>
        public Nullable<System.DateTime> COST_PotLifeStart
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_PotLifeStart");
            }
            set
            {
                SetPropertyValue(value, "COST_PotLifeStart");
            }
        }
        
        public Nullable<System.DateTime> COST_PotLifeEnd
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_PotLifeEnd");
            }
            set
            {
                SetPropertyValue(value, "COST_PotLifeEnd");
            }
        }
        
        /// <summary>
        /// DateTime pair separate from the decimal COST_MixTimeIs and COST_MixTimeTo; setting these
        /// does not fill those.
        /// </summary>
        public Nullable<System.DateTime> COST_MixTimeStart
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_MixTimeStart");
            }
            set
            {
                SetPropertyValue(value, "COST_MixTimeStart");
            }
        }
        
        public Nullable<System.DateTime> COST_MixTimeEnd
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_MixTimeEnd");
            }
            set
            {
                SetPropertyValue(value, "COST_MixTimeEnd");
            }
        }
        
        /// <summary>
        /// Separate from the text COST_ProcTimeIs and COST_ProcTimeTo; no conversion runs between
        /// them.
        /// </summary>
        public Nullable<System.DateTime> COST_ProcTimeStart
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_ProcTimeStart");
            }
            set
            {
                SetPropertyValue(value, "COST_ProcTimeStart");
            }
        }
        
        public Nullable<System.DateTime> COST_ProcTimeEnd
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_ProcTimeEnd");
            }
            set
            {
                SetPropertyValue(value, "COST_ProcTimeEnd");
            }
        }
        
        /// <summary>
        /// Same Start/End pattern; each half is nullable on its own.
        /// </summary>
        public Nullable<System.DateTime> COST_HardenTimeStart
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_HardenTimeStart");
            }
            set
            {
                SetPropertyValue(value, "COST_HardenTimeStart");
            }
        }
        
        public Nullable<System.DateTime> COST_HardenTimeEnd
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_HardenTimeEnd");
            }
            set
            {
                SetPropertyValue(value, "COST_HardenTimeEnd");
            }
        }
        
        /// <summary>
        /// The matching end property's name and key are "COST_HeatingTimneEnd", so code that
        /// derives the end key by replacing "Start" with "End" in "COST_HeatingTimeStart" would
        /// miss it.
        /// </summary>
        public Nullable<System.DateTime> COST_HeatingTimeStart
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_HeatingTimeStart");
            }
            set
            {
                SetPropertyValue(value, "COST_HeatingTimeStart");
            }
        }
        
        /// <summary>
        /// Getter and setter both use "COST_HeatingTimneEnd", the same spelling as the property
        /// name.
        /// </summary>
        public Nullable<System.DateTime> COST_HeatingTimneEnd
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_HeatingTimneEnd");
            }
            set
            {
                SetPropertyValue(value, "COST_HeatingTimneEnd");
            }
        }
        
        /// <summary>
        /// Last Start/End pair; nothing relates it to the other time windows.
        /// </summary>
        public Nullable<System.DateTime> COST_SiteTimeStart
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_SiteTimeStart");
            }
            set
            {
                SetPropertyValue(value, "COST_SiteTimeStart");
            }
        }
        
        public Nullable<System.DateTime> COST_SiteTimeEnd
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_SiteTimeEnd");
            }
            set
            {
                SetPropertyValue(value, "COST_SiteTimeEnd");
            }
        }
        
        /// <summary>
        /// The only nullable long property in the class; its width differs from the two int
        /// properties, so copying it into COST_SortOrder needs an explicit cast that can overflow.
        /// </summary>
        public Nullable<long> COST_Control
        {
            get
            {
                return GetPropertyValue<Nullable<long>>("COST_Control");
            }
            set
            {
                SetPropertyValue(value, "COST_Control");
            }
        }
        
        /// <summary>
        /// When sorting by this property with LINQ's default comparer, null values come before all
        /// numbers, so unset rows come first in ascending order.
        /// </summary>
        public Nullable<int> COST_SortOrder
        {
            get
            {
                return GetPropertyValue<Nullable<int>>("COST_SortOrder");
            }
            set
            {
                SetPropertyValue(value, "COST_SortOrder");
            }
        }
        
        /// <summary>
        /// Nullable decimal with no rule applied here.
        /// </summary>
        public Nullable<decimal> COST_SysData
        {
            get
            {
                return GetPropertyValue<Nullable<decimal>>("COST_SysData");
            }
            set
            {
                SetPropertyValue(value, "COST_SysData");
            }
        }
        
        /// <summary>
        /// Setting it does nothing else in this class; no getter here checks it or hides the row.
        /// </summary>
        public Nullable<System.DateTime> COST_Deleted
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_Deleted");
            }
            set
            {
                SetPropertyValue(value, "COST_Deleted");
            }
        }
        
        /// <summary>
        /// Not refreshed when other properties change; it holds only what was last assigned through
        /// this setter.
        /// </summary>
        public Nullable<System.DateTime> COST_TimeStamp
        {
            get
            {
                return GetPropertyValue<Nullable<System.DateTime>>("COST_TimeStamp");
            }
            set
            {
                SetPropertyValue(value, "COST_TimeStamp");
            }
        }
    }
    
}
