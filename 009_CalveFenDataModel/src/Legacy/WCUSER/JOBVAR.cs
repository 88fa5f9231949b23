/*
 * Holds one job-value record as typed properties on a DataModelBase subclass, with no fields or
 * logic of its own. Every getter calls the inherited GetPropertyValue with the property's own type
 * as the type argument. Every setter hands the incoming value straight to SetPropertyValue, so the
 * only state is whatever the base class keeps. JV_PK identifies the record, and JV_Job_FK carries
 * a second Guid that may be null. Properties can be read and set in any order, and none depends on
 * another.
 */
using System;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Every property follows one accessor pattern. To add a column, copy an accessor pair and make
    /// the getter's type argument equal the declared type; for example, a
    /// GetPropertyValue&lt;long?&gt;() inside an int? property would not compile, because long?
    /// does not convert implicitly to int?.
    /// </summary>
    public class JOBVAR : CalveFen.Data.Model.Abstracts.DataModelBase
    {
        /// <summary>
        /// JV_PK is a non-nullable Guid, so a read always yields a Guid value and never null.
        /// JV_Job_FK below is Guid?, where null can be stored and returned.
        /// </summary>
        public System.Guid JV_PK
        {
            get { return GetPropertyValue<System.Guid>(); }
            set { SetPropertyValue(value); }
        }

        public System.Guid? JV_Job_FK
        {
            get { return GetPropertyValue<System.Guid?>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// The string properties accept any text, including null or empty. Nothing in this class
        /// trims, limits length or validates content.
        /// </summary>
        public string JV_Key
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_Type
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_Number
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_Description
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Dates pass through unchanged, and this class applies no time zone or DateTime.Kind
        /// conversion.
        /// </summary>
        public System.DateTime? JV_Date
        {
            get { return GetPropertyValue<System.DateTime?>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Budget and cost use decimal? so amounts keep exact base-ten fractions; for example, 0.10
        /// plus 0.20 is exactly 0.30. Null also stays distinct from zero.
        /// </summary>
        public decimal? JV_Budget
        {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue(value); }
        }

        public decimal? JV_Cost
        {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_Status
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// A bool? has three states: null, true and false. A test such as JV_Approved == true
        /// treats null the same as false, while !JV_Approved.Value throws when the value is null.
        /// </summary>
        public bool? JV_Approved
        {
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_EnteredBy
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_Responsible
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public System.DateTime? JV_DateRevised
        {
            get { return GetPropertyValue<System.DateTime?>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_RevisedBy
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_Reference
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Only these two Ren flags are bool?. JV_RenUsefulLife and the assessment fields after it
        /// are plain strings, so they hold free text rather than checked flags.
        /// </summary>
        public bool? JV_RenStaticLoadCapacity
        {
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue(value); }
        }

        public bool? JV_RenBallastSituation
        {
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_RenUsefulLife
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// From here to JV_FinalInspection every field is a string with the same accessor pair.
        /// Turning one into a typed value means changing both the declared type and the getter's
        /// type argument.
        /// </summary>
        public string JV_SufficientBallast
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_GroundwaterLowering
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_BayAvailable
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_ExcavationNeeded
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_SpaceRequirement
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_WorkingSection
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_RenewInletConn
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_CrossSectionReduce
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_EnvironCompatible
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_NoiseAndDust
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_Vibrations
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_PermitsNeeded
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_ProfileCalibration
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_StaticDimensioning
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_Cleaning
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_RemoveObstacles
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_BackfillHollowSpace
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_RemoveAdherent
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_DrainSystem
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_Accessible
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_FinalInspection
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// JV_Control is a 64-bit long?, holding values up to 9,223,372,036,854,775,807. Assigning
        /// an int widens implicitly, but reading the value into an int needs an explicit cast that
        /// can overflow.
        /// </summary>
        public long? JV_Control
        {
            get { return GetPropertyValue<long?>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// JV_GAEBStandard, the three status strings below and JV_Status are independent values.
        /// Setting one does not change any other in this class.
        /// </summary>
        public string JV_GAEBStandard
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_WorkProcess
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_GAEBStatus
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_MERGEStatus
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string JV_WORKStatus
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Null is a separate value from 0 here. An ascending sort with the default comparer for
        /// int?, such as LINQ OrderBy, places null entries before every number.
        /// </summary>
        public int? JV_SortOrder
        {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// JV_SysData is kept as a nullable decimal, with no range or meaning enforced in this
        /// class.
        /// </summary>
        public decimal? JV_SysData
        {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// JV_Deleted and JV_TimeStamp change only through their setters. Nothing in this class
        /// fills them in when a record is saved or removed.
        /// </summary>
        public System.DateTime? JV_Deleted
        {
            get { return GetPropertyValue<System.DateTime?>(); }
            set { SetPropertyValue(value); }
        }

        public System.DateTime? JV_TimeStamp
        {
            get { return GetPropertyValue<System.DateTime?>(); }
            set { SetPropertyValue(value); }
        }


    }
}
