// Generated from the JOBVAR table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBVAR row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBVAR")]
    [Serializable]
    public partial class JOBVAR : TrackedEntity
    {
        /// <summary>
        /// Entity key of JOBVAR, so Entity Framework identifies each tracked row by this Guid
        /// alone. IsNullable = false rules out NULL. Like every property in this class, the setter
        /// passes a literal name to the inherited SetValue, and that literal must be kept equal to
        /// the property name by hand.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JV_PK { get => _JV_PK; set => SetValue(ref _JV_PK, value, "JV_PK"); }
        private Guid _JV_PK;

        /// <summary>
        /// The Guid is nullable, so a JOBVAR row may exist without a parent job. The same
        /// association is also exposed through the JOB and JOBReference members at the end of the
        /// class. This class has no code that copies the scalar into the reference or the reference
        /// into the scalar.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JV_Job_FK { get => _JV_Job_FK; set => SetValue(ref _JV_Job_FK, value, "JV_Job_FK"); }
        private Guid? _JV_Job_FK;

        /// <summary>
        /// Key, Type and Number are free strings. The setters accept any value, including null and
        /// the empty string, with no length or format rule in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Key { get => _JV_Key; set => SetValue(ref _JV_Key, value, "JV_Key"); }
        private string _JV_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Type { get => _JV_Type; set => SetValue(ref _JV_Type, value, "JV_Type"); }
        private string _JV_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Number { get => _JV_Number; set => SetValue(ref _JV_Number, value, "JV_Number"); }
        private string _JV_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Description { get => _JV_Description; set => SetValue(ref _JV_Description, value, "JV_Description"); }
        private string _JV_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JV_Date { get => _JV_Date; set => SetValue(ref _JV_Date, value, "JV_Date"); }
        private DateTime? _JV_Date;

        /// <summary>
        /// Budget and Cost are nullable decimals, so null (no value) stays distinct from 0. Lifted
        /// arithmetic yields null if either operand is null: with Budget 1200 and Cost null,
        /// JV_Budget - JV_Cost gives null, not 1200.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JV_Budget { get => _JV_Budget; set => SetValue(ref _JV_Budget, value, "JV_Budget"); }
        private decimal? _JV_Budget;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JV_Cost { get => _JV_Cost; set => SetValue(ref _JV_Cost, value, "JV_Cost"); }
        private decimal? _JV_Cost;

        /// <summary>
        /// JV_Status is a free string, while JOBREPSTAT stores its status as an int. None of these
        /// classes converts one form into the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Status { get => _JV_Status; set => SetValue(ref _JV_Status, value, "JV_Status"); }
        private string _JV_Status;

        /// <summary>
        /// A bool? has three states: true, false and null. Code that tests approval must decide how
        /// to treat null, because for a null value both JV_Approved == true and JV_Approved ==
        /// false are false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JV_Approved { get => _JV_Approved; set => SetValue(ref _JV_Approved, value, "JV_Approved"); }
        private bool? _JV_Approved;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_EnteredBy { get => _JV_EnteredBy; set => SetValue(ref _JV_EnteredBy, value, "JV_EnteredBy"); }
        private string _JV_EnteredBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Responsible { get => _JV_Responsible; set => SetValue(ref _JV_Responsible, value, "JV_Responsible"); }
        private string _JV_Responsible;

        /// <summary>
        /// The revision date and JV_RevisedBy are separate nullable columns with independent
        /// setters. Assigning one does not fill in the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JV_DateRevised { get => _JV_DateRevised; set => SetValue(ref _JV_DateRevised, value, "JV_DateRevised"); }
        private DateTime? _JV_DateRevised;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_RevisedBy { get => _JV_RevisedBy; set => SetValue(ref _JV_RevisedBy, value, "JV_RevisedBy"); }
        private string _JV_RevisedBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Reference { get => _JV_Reference; set => SetValue(ref _JV_Reference, value, "JV_Reference"); }
        private string _JV_Reference;

        /// <summary>
        /// The two Ren flags are bool? like JV_Approved. The assessment columns that follow are
        /// strings, so they hold whatever text callers store rather than a fixed yes or no.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JV_RenStaticLoadCapacity { get => _JV_RenStaticLoadCapacity; set => SetValue(ref _JV_RenStaticLoadCapacity, value, "JV_RenStaticLoadCapacity"); }
        private bool? _JV_RenStaticLoadCapacity;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JV_RenBallastSituation { get => _JV_RenBallastSituation; set => SetValue(ref _JV_RenBallastSituation, value, "JV_RenBallastSituation"); }
        private bool? _JV_RenBallastSituation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_RenUsefulLife { get => _JV_RenUsefulLife; set => SetValue(ref _JV_RenUsefulLife, value, "JV_RenUsefulLife"); }
        private string _JV_RenUsefulLife;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_SufficientBallast { get => _JV_SufficientBallast; set => SetValue(ref _JV_SufficientBallast, value, "JV_SufficientBallast"); }
        private string _JV_SufficientBallast;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_GroundwaterLowering { get => _JV_GroundwaterLowering; set => SetValue(ref _JV_GroundwaterLowering, value, "JV_GroundwaterLowering"); }
        private string _JV_GroundwaterLowering;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_BayAvailable { get => _JV_BayAvailable; set => SetValue(ref _JV_BayAvailable, value, "JV_BayAvailable"); }
        private string _JV_BayAvailable;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_ExcavationNeeded { get => _JV_ExcavationNeeded; set => SetValue(ref _JV_ExcavationNeeded, value, "JV_ExcavationNeeded"); }
        private string _JV_ExcavationNeeded;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_SpaceRequirement { get => _JV_SpaceRequirement; set => SetValue(ref _JV_SpaceRequirement, value, "JV_SpaceRequirement"); }
        private string _JV_SpaceRequirement;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_WorkingSection { get => _JV_WorkingSection; set => SetValue(ref _JV_WorkingSection, value, "JV_WorkingSection"); }
        private string _JV_WorkingSection;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_RenewInletConn { get => _JV_RenewInletConn; set => SetValue(ref _JV_RenewInletConn, value, "JV_RenewInletConn"); }
        private string _JV_RenewInletConn;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_CrossSectionReduce { get => _JV_CrossSectionReduce; set => SetValue(ref _JV_CrossSectionReduce, value, "JV_CrossSectionReduce"); }
        private string _JV_CrossSectionReduce;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_EnvironCompatible { get => _JV_EnvironCompatible; set => SetValue(ref _JV_EnvironCompatible, value, "JV_EnvironCompatible"); }
        private string _JV_EnvironCompatible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_NoiseAndDust { get => _JV_NoiseAndDust; set => SetValue(ref _JV_NoiseAndDust, value, "JV_NoiseAndDust"); }
        private string _JV_NoiseAndDust;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Vibrations { get => _JV_Vibrations; set => SetValue(ref _JV_Vibrations, value, "JV_Vibrations"); }
        private string _JV_Vibrations;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_PermitsNeeded { get => _JV_PermitsNeeded; set => SetValue(ref _JV_PermitsNeeded, value, "JV_PermitsNeeded"); }
        private string _JV_PermitsNeeded;

        /// <summary>
        /// Each of these assessment strings is set on its own. No property reads or derives its
        /// value from another, so related columns can disagree if callers set only some of them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_ProfileCalibration { get => _JV_ProfileCalibration; set => SetValue(ref _JV_ProfileCalibration, value, "JV_ProfileCalibration"); }
        private string _JV_ProfileCalibration;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_StaticDimensioning { get => _JV_StaticDimensioning; set => SetValue(ref _JV_StaticDimensioning, value, "JV_StaticDimensioning"); }
        private string _JV_StaticDimensioning;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Cleaning { get => _JV_Cleaning; set => SetValue(ref _JV_Cleaning, value, "JV_Cleaning"); }
        private string _JV_Cleaning;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_RemoveObstacles { get => _JV_RemoveObstacles; set => SetValue(ref _JV_RemoveObstacles, value, "JV_RemoveObstacles"); }
        private string _JV_RemoveObstacles;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_BackfillHollowSpace { get => _JV_BackfillHollowSpace; set => SetValue(ref _JV_BackfillHollowSpace, value, "JV_BackfillHollowSpace"); }
        private string _JV_BackfillHollowSpace;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_RemoveAdherent { get => _JV_RemoveAdherent; set => SetValue(ref _JV_RemoveAdherent, value, "JV_RemoveAdherent"); }
        private string _JV_RemoveAdherent;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_DrainSystem { get => _JV_DrainSystem; set => SetValue(ref _JV_DrainSystem, value, "JV_DrainSystem"); }
        private string _JV_DrainSystem;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Accessible { get => _JV_Accessible; set => SetValue(ref _JV_Accessible, value, "JV_Accessible"); }
        private string _JV_Accessible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_FinalInspection { get => _JV_FinalInspection; set => SetValue(ref _JV_FinalInspection, value, "JV_FinalInspection"); }
        private string _JV_FinalInspection;

        /// <summary>
        /// JV_Control is a 64-bit nullable integer and can hold values beyond the int range.
        /// Copying it into an int needs a checked conversion, otherwise large values wrap silently,
        /// for example 4294967297 becomes 1 in an unchecked cast.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? JV_Control { get => _JV_Control; set => SetValue(ref _JV_Control, value, "JV_Control"); }
        private long? _JV_Control;

        /// <summary>
        /// The GAEB, MERGE and WORK status strings sit side by side in the same row and are set
        /// independently. No member of this class derives one from another.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_GAEBStandard { get => _JV_GAEBStandard; set => SetValue(ref _JV_GAEBStandard, value, "JV_GAEBStandard"); }
        private string _JV_GAEBStandard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_WorkProcess { get => _JV_WorkProcess; set => SetValue(ref _JV_WorkProcess, value, "JV_WorkProcess"); }
        private string _JV_WorkProcess;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_GAEBStatus { get => _JV_GAEBStatus; set => SetValue(ref _JV_GAEBStatus, value, "JV_GAEBStatus"); }
        private string _JV_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_MERGEStatus { get => _JV_MERGEStatus; set => SetValue(ref _JV_MERGEStatus, value, "JV_MERGEStatus"); }
        private string _JV_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_WORKStatus { get => _JV_WORKStatus; set => SetValue(ref _JV_WORKStatus, value, "JV_WORKStatus"); }
        private string _JV_WORKStatus;

        /// <summary>
        /// Sort order is nullable. In LINQ to Objects an ascending OrderBy places null entries
        /// before 1, 2, 3.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JV_SortOrder { get => _JV_SortOrder; set => SetValue(ref _JV_SortOrder, value, "JV_SortOrder"); }
        private int? _JV_SortOrder;

        /// <summary>
        /// SysData is a nullable decimal column that appears in all four tables here. This class
        /// neither reads nor sets it on its own.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JV_SysData { get => _JV_SysData; set => SetValue(ref _JV_SysData, value, "JV_SysData"); }
        private decimal? _JV_SysData;

        /// <summary>
        /// Deleted and TimeStamp are plain nullable DateTime columns. Nothing in this class fills
        /// them automatically, so a value appears only when it is assigned or loaded.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JV_Deleted { get => _JV_Deleted; set => SetValue(ref _JV_Deleted, value, "JV_Deleted"); }
        private DateTime? _JV_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JV_TimeStamp { get => _JV_TimeStamp; set => SetValue(ref _JV_TimeStamp, value, "JV_TimeStamp"); }
        private DateTime? _JV_TimeStamp;

        /// <summary>
        /// The relationship name and role in this attribute must match the strings used in both JOB
        /// and JOBReference below, because Entity Framework resolves the association by name. A
        /// mismatch shows up at runtime, not at compile time.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_JOBVAR_JOB", "JOB")]
        public JOB JOB
        {
            // Returns the Value of the EntityReference, which is null when the related JOB is not
            // loaded or attached. The explicit cast needs this type to implement
            // IEntityWithRelationships, and it throws InvalidCastException at runtime if it does
            // not.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBVAR_JOB", "JOB").Value; }
            // Assigning goes through the same EntityReference as the getter. Setting a JOB links
            // it to this row, and setting null removes the reference from this side.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBVAR_JOB", "JOB").Value = value; }
        }

        /// <summary>
        /// Exposes the EntityReference itself rather than the related object, so callers can check
        /// whether the JOB is loaded or load it explicitly.
        /// </summary>
        public EntityReference<JOB> JOBReference
        {
            // Looks up the same relationship and role strings as the JOB property, so both members
            // always operate on one shared reference object.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBVAR_JOB", "JOB"); }
            set
            {
                // A null assignment is ignored and leaves the existing reference untouched. A
                // non-null reference is passed to InitializeRelatedReference, which wires a
                // reference into the relationship manager, as happens when an entity is
                // deserialized.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOB>("WCUSERModel.FK_JOBVAR_JOB", "JOB", value);
                }
            }
        }
    }
}
