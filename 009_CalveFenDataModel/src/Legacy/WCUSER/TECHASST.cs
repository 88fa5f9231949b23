/*
 * Maps one wide record of 50 columns onto typed properties of an Abstracts.DataModelBase subclass,
 * with no fields or logic of its own. Each getter calls GetPropertyValue<T> and each setter calls
 * SetPropertyValue with the same string key, which matches the property name exactly, so getter
 * and setter always address the same stored value. Apart from TEA_PK, every property is either a
 * string or a System.Nullable value type, so all other columns can hold no value. Any behaviour
 * beyond passing values through depends on the base class rather than on this file.
 */
namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class TECHASST : Abstracts.DataModelBase
    {
        #region Columns

        /// <summary>
        /// The only non-nullable property here; its Guid type matches TAPX.TAPX_TechAsst_FK, so the
        /// two can be compared directly without unwrapping a Nullable.
        /// </summary>
        public System.Guid TEA_PK
        {
            get { return GetPropertyValue<System.Guid>("TEA_PK"); }
            set { SetPropertyValue(value, "TEA_PK"); }
        }

        /// <summary>
        /// Like the other _REF Guid properties below, this is Nullable&lt;Guid&gt;: reading .Value
        /// when nothing is stored throws InvalidOperationException, so check HasValue or use
        /// GetValueOrDefault(), which gives Guid.Empty.
        /// </summary>
        public System.Nullable<System.Guid> TEA_TechAsst_REF
        {
            get { return GetPropertyValue<System.Nullable<System.Guid>>("TEA_TechAsst_REF"); }
            set { SetPropertyValue(value, "TEA_TechAsst_REF"); }
        }

        public string TEA_ObjectKey
        {
            get { return GetPropertyValue<string>("TEA_ObjectKey"); }
            set { SetPropertyValue(value, "TEA_ObjectKey"); }
        }

        public string TEA_ObjectType
        {
            get { return GetPropertyValue<string>("TEA_ObjectType"); }
            set { SetPropertyValue(value, "TEA_ObjectType"); }
        }

        /// <summary>
        /// Kept under its own key beside TEA_ObjectType; setting either one leaves the other
        /// unchanged, since each setter passes only its own name.
        /// </summary>
        public string TEA_OldObjectType
        {
            get { return GetPropertyValue<string>("TEA_OldObjectType"); }
            set { SetPropertyValue(value, "TEA_OldObjectType"); }
        }

        public string TEA_SubObject1
        {
            get { return GetPropertyValue<string>("TEA_SubObject1"); }
            set { SetPropertyValue(value, "TEA_SubObject1"); }
        }

        public string TEA_SubObject2
        {
            get { return GetPropertyValue<string>("TEA_SubObject2"); }
            set { SetPropertyValue(value, "TEA_SubObject2"); }
        }

        public System.Nullable<System.Guid> TEA_Location_REF
        {
            get { return GetPropertyValue<System.Nullable<System.Guid>>("TEA_Location_REF"); }
            set { SetPropertyValue(value, "TEA_Location_REF"); }
        }

        /// <summary>
        /// Typed as string, not Guid, so no format check happens at this layer and any parsing is
        /// left to the caller.
        /// </summary>
        public string TEA_LISA_GUID
        {
            get { return GetPropertyValue<string>("TEA_LISA_GUID"); }
            set { SetPropertyValue(value, "TEA_LISA_GUID"); }
        }

        /// <summary>
        /// TEA_Order_ID, TEA_GEOObject, TEA_PolygonType and TEA_RehabType are all
        /// Nullable&lt;int&gt;; a plain int variable cannot take them without a cast or
        /// GetValueOrDefault().
        /// </summary>
        public System.Nullable<int> TEA_Order_ID
        {
            get { return GetPropertyValue<System.Nullable<int>>("TEA_Order_ID"); }
            set { SetPropertyValue(value, "TEA_Order_ID"); }
        }

        public string TEA_State
        {
            get { return GetPropertyValue<string>("TEA_State"); }
            set { SetPropertyValue(value, "TEA_State"); }
        }

        public string TEA_GEOName
        {
            get { return GetPropertyValue<string>("TEA_GEOName"); }
            set { SetPropertyValue(value, "TEA_GEOName"); }
        }

        public System.Nullable<int> TEA_GEOObject
        {
            get { return GetPropertyValue<System.Nullable<int>>("TEA_GEOObject"); }
            set { SetPropertyValue(value, "TEA_GEOObject"); }
        }

        public string TEA_GEOSoftware
        {
            get { return GetPropertyValue<string>("TEA_GEOSoftware"); }
            set { SetPropertyValue(value, "TEA_GEOSoftware"); }
        }

        public string TEA_GEOType
        {
            get { return GetPropertyValue<string>("TEA_GEOType"); }
            set { SetPropertyValue(value, "TEA_GEOType"); }
        }

        /// <summary>
        /// Held as plain text; nothing in this class parses or validates the shape, so malformed
        /// text is passed to the base class as given.
        /// </summary>
        public string TEA_Shape_WKT
        {
            get { return GetPropertyValue<string>("TEA_Shape_WKT"); }
            set { SetPropertyValue(value, "TEA_Shape_WKT"); }
        }

        public System.Nullable<int> TEA_PolygonType
        {
            get { return GetPropertyValue<System.Nullable<int>>("TEA_PolygonType"); }
            set { SetPropertyValue(value, "TEA_PolygonType"); }
        }

        /// <summary>
        /// Stored independently of TEA_YearOfConstructionText; setting the number to 1975 does not
        /// update the text, and nothing here keeps the two in agreement.
        /// </summary>
        public System.Nullable<int> TEA_YearOfConstruction
        {
            get { return GetPropertyValue<System.Nullable<int>>("TEA_YearOfConstruction"); }
            set { SetPropertyValue(value, "TEA_YearOfConstruction"); }
        }

        public string TEA_YearOfConstructionText
        {
            get { return GetPropertyValue<string>("TEA_YearOfConstructionText"); }
            set { SetPropertyValue(value, "TEA_YearOfConstructionText"); }
        }

        public string TEA_DrainageType
        {
            get { return GetPropertyValue<string>("TEA_DrainageType"); }
            set { SetPropertyValue(value, "TEA_DrainageType"); }
        }

        public string TEA_SoilType
        {
            get { return GetPropertyValue<string>("TEA_SoilType"); }
            set { SetPropertyValue(value, "TEA_SoilType"); }
        }

        /// <summary>
        /// Nullable&lt;bool&gt; has three states, so a test like TEA_FloodArea == true treats null
        /// the same as false, while reading .Value throws when no value is stored.
        /// </summary>
        public System.Nullable<bool> TEA_FloodArea
        {
            get { return GetPropertyValue<System.Nullable<bool>>("TEA_FloodArea"); }
            set { SetPropertyValue(value, "TEA_FloodArea"); }
        }

        public string TEA_ProtectionArea
        {
            get { return GetPropertyValue<string>("TEA_ProtectionArea"); }
            set { SetPropertyValue(value, "TEA_ProtectionArea"); }
        }

        public string TEA_WasteWaterType
        {
            get { return GetPropertyValue<string>("TEA_WasteWaterType"); }
            set { SetPropertyValue(value, "TEA_WasteWaterType"); }
        }

        public string TEA_GroundWater
        {
            get { return GetPropertyValue<string>("TEA_GroundWater"); }
            set { SetPropertyValue(value, "TEA_GroundWater"); }
        }

        public string TEA_HazardSubstance
        {
            get { return GetPropertyValue<string>("TEA_HazardSubstance"); }
            set { SetPropertyValue(value, "TEA_HazardSubstance"); }
        }

        public System.Nullable<int> TEA_RehabType
        {
            get { return GetPropertyValue<System.Nullable<int>>("TEA_RehabType"); }
            set { SetPropertyValue(value, "TEA_RehabType"); }
        }

        /// <summary>
        /// TEA_OverallScore and TEA_OverallGrade are separate nullable decimals; neither is
        /// computed from the other here, so changing one leaves the other as it was.
        /// </summary>
        public System.Nullable<decimal> TEA_OverallScore
        {
            get { return GetPropertyValue<System.Nullable<decimal>>("TEA_OverallScore"); }
            set { SetPropertyValue(value, "TEA_OverallScore"); }
        }

        public System.Nullable<decimal> TEA_OverallGrade
        {
            get { return GetPropertyValue<System.Nullable<decimal>>("TEA_OverallGrade"); }
            set { SetPropertyValue(value, "TEA_OverallGrade"); }
        }

        public string TEA_Memo
        {
            get { return GetPropertyValue<string>("TEA_Memo"); }
            set { SetPropertyValue(value, "TEA_Memo"); }
        }

        public string TEA_ReqXYAccuracy
        {
            get { return GetPropertyValue<string>("TEA_ReqXYAccuracy"); }
            set { SetPropertyValue(value, "TEA_ReqXYAccuracy"); }
        }

        public string TEA_ReqZAccuracy
        {
            get { return GetPropertyValue<string>("TEA_ReqZAccuracy"); }
            set { SetPropertyValue(value, "TEA_ReqZAccuracy"); }
        }

        /// <summary>
        /// Nullable&lt;int&gt;; GetValueOrDefault() returns 0 when the column holds no value, so
        /// callers cannot tell an empty column from a stored 0 that way.
        /// </summary>
        public System.Nullable<int> TEA_FunctionMask
        {
            get { return GetPropertyValue<System.Nullable<int>>("TEA_FunctionMask"); }
            set { SetPropertyValue(value, "TEA_FunctionMask"); }
        }

        public System.Nullable<bool> TEA_IsDefault
        {
            get { return GetPropertyValue<System.Nullable<bool>>("TEA_IsDefault"); }
            set { SetPropertyValue(value, "TEA_IsDefault"); }
        }

        public System.Nullable<bool> TEA_ExistMap
        {
            get { return GetPropertyValue<System.Nullable<bool>>("TEA_ExistMap"); }
            set { SetPropertyValue(value, "TEA_ExistMap"); }
        }

        public string TEA_VVSNumber
        {
            get { return GetPropertyValue<string>("TEA_VVSNumber"); }
            set { SetPropertyValue(value, "TEA_VVSNumber"); }
        }

        /// <summary>
        /// Nullable&lt;decimal&gt;; arithmetic such as TEA_Discount * 2 yields null when no value
        /// is stored, rather than 0.
        /// </summary>
        public System.Nullable<decimal> TEA_Discount
        {
            get { return GetPropertyValue<System.Nullable<decimal>>("TEA_Discount"); }
            set { SetPropertyValue(value, "TEA_Discount"); }
        }

        /// <summary>
        /// TEA_MailMerge, TEA_MailLevel and TEA_MailDate are three independent keys; writing one
        /// never touches the others.
        /// </summary>
        public System.Nullable<bool> TEA_MailMerge
        {
            get { return GetPropertyValue<System.Nullable<bool>>("TEA_MailMerge"); }
            set { SetPropertyValue(value, "TEA_MailMerge"); }
        }

        public System.Nullable<int> TEA_MailLevel
        {
            get { return GetPropertyValue<System.Nullable<int>>("TEA_MailLevel"); }
            set { SetPropertyValue(value, "TEA_MailLevel"); }
        }

        public System.Nullable<System.DateTime> TEA_MailDate
        {
            get { return GetPropertyValue<System.Nullable<System.DateTime>>("TEA_MailDate"); }
            set { SetPropertyValue(value, "TEA_MailDate"); }
        }

        public string TEA_DispoMemo
        {
            get { return GetPropertyValue<string>("TEA_DispoMemo"); }
            set { SetPropertyValue(value, "TEA_DispoMemo"); }
        }

        /// <summary>
        /// Two separate nullable references under distinct keys; assigning TEA_Responsible1_REF
        /// does not fill or clear TEA_Responsible2_REF.
        /// </summary>
        public System.Nullable<System.Guid> TEA_Responsible1_REF
        {
            get { return GetPropertyValue<System.Nullable<System.Guid>>("TEA_Responsible1_REF"); }
            set { SetPropertyValue(value, "TEA_Responsible1_REF"); }
        }

        public System.Nullable<System.Guid> TEA_Responsible2_REF
        {
            get { return GetPropertyValue<System.Nullable<System.Guid>>("TEA_Responsible2_REF"); }
            set { SetPropertyValue(value, "TEA_Responsible2_REF"); }
        }

        public System.Nullable<System.Guid> TEA_DefTemplate_REF
        {
            get { return GetPropertyValue<System.Nullable<System.Guid>>("TEA_DefTemplate_REF"); }
            set { SetPropertyValue(value, "TEA_DefTemplate_REF"); }
        }

        /// <summary>
        /// Unlike the other _REF properties, which are Nullable&lt;Guid&gt;, this one is a string,
        /// so it can hold values that are not Guids.
        /// </summary>
        public string TEA_Foreign_REF
        {
            get { return GetPropertyValue<string>("TEA_Foreign_REF"); }
            set { SetPropertyValue(value, "TEA_Foreign_REF"); }
        }

        public string TEA_Path
        {
            get { return GetPropertyValue<string>("TEA_Path"); }
            set { SetPropertyValue(value, "TEA_Path"); }
        }

        /// <summary>
        /// Nullable&lt;int&gt;, so when sorting records by this property, those with no value
        /// compare as less than any number under Nullable's default comparer.
        /// </summary>
        public System.Nullable<int> TEA_SortOrder
        {
            get { return GetPropertyValue<System.Nullable<int>>("TEA_SortOrder"); }
            set { SetPropertyValue(value, "TEA_SortOrder"); }
        }

        /// <summary>
        /// Same Nullable&lt;decimal&gt; type as CLASS_SysData in USRCLASS.
        /// </summary>
        public System.Nullable<decimal> TEA_SysData
        {
            get { return GetPropertyValue<System.Nullable<decimal>>("TEA_SysData"); }
            set { SetPropertyValue(value, "TEA_SysData"); }
        }

        /// <summary>
        /// A nullable DateTime rather than a bool, matching CLASS_Deleted in USRCLASS; a record
        /// with no value reads as null here.
        /// </summary>
        public System.Nullable<System.DateTime> TEA_Deleted
        {
            get { return GetPropertyValue<System.Nullable<System.DateTime>>("TEA_Deleted"); }
            set { SetPropertyValue(value, "TEA_Deleted"); }
        }

        /// <summary>
        /// Nullable DateTime, the same type as TAPX_TimeStamp and CLASS_TimeStamp; nothing in this
        /// class assigns it, so its value comes from whatever caller or base-class code sets it.
        /// </summary>
        public System.Nullable<System.DateTime> TEA_TimeStamp
        {
            get { return GetPropertyValue<System.Nullable<System.DateTime>>("TEA_TimeStamp"); }
            set { SetPropertyValue(value, "TEA_TimeStamp"); }
        }

        #endregion
    }
}
