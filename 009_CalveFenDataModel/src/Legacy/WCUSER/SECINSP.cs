/*
 * Represents one inspection record as typed properties over the keyed value store that
 * DataModelBase provides. Every property is a pair of one-line accessors: the getter calls
 * GetPropertyValue with the property's own name as the key, and the setter calls SetPropertyValue
 * with the value first and that same name second, using a type argument equal to the declared
 * property type. The class declares no fields, so all state lives in the base class. No accessor
 * validates, converts or derives a value, and properties can be read and written in any order.
 * INS_PK and INS_Section_FK are the only non-nullable value types; every other Guid, date, number
 * and flag is nullable, so null is a legal value for each of them.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Inspektion (Kanalinspektion)
    /// </summary>
    public class SECINSP : DataModelBase
    {
        #region Properties

        /// <summary>
        /// Primärschlüssel
        /// </summary>
        public System.Guid INS_PK
        {
            // The type argument is plain Guid, not Guid?, to match the declared type. The key
            // literal must stay identical to the one in the setter below; if the two differed,
            // reads and writes would go to different slots in the base store.
            get { return this.GetPropertyValue<System.Guid>("INS_PK"); }
            // SetPropertyValue takes the value first and the key second. For string properties
            // both arguments are strings, so swapping them would still compile, and the value
            // would be used as the key. Keep the order value, key whenever this pattern is copied.
            set { this.SetPropertyValue<System.Guid>(value, "INS_PK"); }
        }

        /// <summary>
        /// FK zur Haltung
        /// </summary>
        public System.Guid INS_Section_FK
        {
            // Like the primary key, this reference is a non-nullable Guid, so a record always
            // carries some section value. The job reference below, by contrast, is nullable.
            get { return this.GetPropertyValue<System.Guid>("INS_Section_FK"); }
            // The key must stay in step with the getter's literal, and the generic type must stay
            // Guid for both accessors. Changing one side only would make them disagree about the
            // stored type.
            set { this.SetPropertyValue<System.Guid>(value, "INS_Section_FK"); }
        }

        /// <summary>
        /// FK zum Auftrag
        /// </summary>
        public System.Guid? INS_Job_FK
        {
            // Guid? allows an inspection without a job reference. The type argument is Guid? on
            // both accessors; keep it that way if the declared type changes.
            get { return this.GetPropertyValue<System.Guid?>("INS_Job_FK"); }
            set { this.SetPropertyValue<System.Guid?>(value, "INS_Job_FK"); }
        }

        /// <summary>
        /// eindeutiger Schlüssel (Bedeutung, Inhalt, Struktur wird durch den Anwender festgelegt)
        /// </summary>
        public string INS_Key
        {
            // The summary leaves the meaning and structure of this key to the user. This accessor
            // performs no uniqueness or format check; it passes the string through unchanged.
            get { return this.GetPropertyValue<string>("INS_Key"); }
            set { this.SetPropertyValue<string>(value, "INS_Key"); }
        }

        /// <summary>
        /// Typ
        /// </summary>
        public string INS_Type
        {
            // The type is held as free text rather than an enum, so any string, including null or
            // empty, is accepted. Comparisons on it are string comparisons.
            get { return this.GetPropertyValue<string>("INS_Type"); }
            set { this.SetPropertyValue<string>(value, "INS_Type"); }
        }

        /// <summary>
        /// Regelwerk
        /// </summary>
        public string INS_Standard
        {
            // The standard and its version are stored in two separate string properties. Code that
            // needs both has to read INS_Standard and INS_StandardVersion together.
            get { return this.GetPropertyValue<string>("INS_Standard"); }
            set { this.SetPropertyValue<string>(value, "INS_Standard"); }
        }

        /// <summary>
        /// Version des Regelwerkes
        /// </summary>
        public string INS_StandardVersion
        {
            // The version is text, so ordering by it is ordinal string order. For example, "10"
            // sorts before "9" unless the text is parsed into numbers first.
            get { return this.GetPropertyValue<string>("INS_StandardVersion"); }
            set { this.SetPropertyValue<string>(value, "INS_StandardVersion"); }
        }

        /// <summary>
        /// Originalregelwerk (falls beim Import angegeben)
        /// </summary>
        public string INS_OrigStandard
        {
            // The summary says this holds the standard given at import. It is kept apart from
            // INS_Standard, so both values can coexist, and nothing here copies one into the
            // other.
            get { return this.GetPropertyValue<string>("INS_OrigStandard"); }
            set { this.SetPropertyValue<string>(value, "INS_OrigStandard"); }
        }

        /// <summary>
        /// interne Nummer
        /// </summary>
        public string INS_Number
        {
            // Held as a string, so values such as "007" keep their leading zeros and may contain
            // letters. Numeric sorting requires parsing.
            get { return this.GetPropertyValue<string>("INS_Number"); }
            set { this.SetPropertyValue<string>(value, "INS_Number"); }
        }

        /// <summary>
        /// Referenz auf den in der Inspektion hinterlegten Katalogtextbaustein
        /// </summary>
        public System.Guid? INS_Catalog_REF
        {
            // A nullable Guid reference to a catalogue entry. Null means no reference is set, and
            // the accessor does not check whether the referenced record exists.
            get { return this.GetPropertyValue<System.Guid?>("INS_Catalog_REF"); }
            set { this.SetPropertyValue<System.Guid?>(value, "INS_Catalog_REF"); }
        }

        /// <summary>
        /// Referenz auf das in der Inspektion hinterlegten Vorlagedokument
        /// </summary>
        public System.Guid? INS_Template_REF
        {
            // A template reference. Per the summaries, INS_Variant_REF names a variant of this
            // template, but the two properties are stored independently and are not checked
            // against each other.
            get { return this.GetPropertyValue<System.Guid?>("INS_Template_REF"); }
            set { this.SetPropertyValue<System.Guid?>(value, "INS_Template_REF"); }
        }

        /// <summary>
        /// Referenz auf die in der Inspektion hinterlegten Anbindungsvariante des Vorlagedokument
        /// </summary>
        public System.Guid? INS_Variant_REF
        {
            // Setting a variant does not require a template reference to be set, and clearing the
            // template does not clear this value. Callers must keep the pair consistent.
            get { return this.GetPropertyValue<System.Guid?>("INS_Variant_REF"); }
            set { this.SetPropertyValue<System.Guid?>(value, "INS_Variant_REF"); }
        }

        /// <summary>
        /// Datum Start
        /// </summary>
        public System.DateTime? INS_StartDate
        {
            // The start is split into a date property and a separate time property, both
            // DateTime?. To get a single instant, combine the Date of INS_StartDate with the
            // TimeOfDay of INS_StartTime.
            get { return this.GetPropertyValue<System.DateTime?>("INS_StartDate"); }
            set { this.SetPropertyValue<System.DateTime?>(value, "INS_StartDate"); }
        }

        /// <summary>
        /// Uhrzeit Start
        /// </summary>
        public System.DateTime? INS_StartTime
        {
            // Only the time-of-day part of this value is meaningful under the split described
            // above. If either start property is null, a combined start instant cannot be formed.
            get { return this.GetPropertyValue<System.DateTime?>("INS_StartTime"); }
            set { this.SetPropertyValue<System.DateTime?>(value, "INS_StartTime"); }
        }

        /// <summary>
        /// Datum Ende
        /// </summary>
        public System.DateTime? INS_EndDate
        {
            // The end is split the same way as the start: the date comes from INS_EndDate and the
            // time from INS_EndTime. Nothing here checks that the end is after the start.
            get { return this.GetPropertyValue<System.DateTime?>("INS_EndDate"); }
            set { this.SetPropertyValue<System.DateTime?>(value, "INS_EndDate"); }
        }

        /// <summary>
        /// Uhrzeit Ende
        /// </summary>
        public System.DateTime? INS_EndTime
        {
            // A duration needs all four start and end properties to be non-null. For example, a
            // 09:30 start and an 11:00 end on the same date give 1.5 hours.
            get { return this.GetPropertyValue<System.DateTime?>("INS_EndTime"); }
            set { this.SetPropertyValue<System.DateTime?>(value, "INS_EndTime"); }
        }

        /// <summary>
        /// Inspektionsstatus ("Erstellt", "in Bearbeitung", "Abgebrochen", "Beendet", "Auswertung", "Gespeichert", "Übergabe", "Abgeschlossen", "Berichtet")
        /// </summary>
        public string INS_State
        {
            // The state is free text. The summary lists the expected words, but any string is
            // accepted. Comparisons must match the spelling exactly, including the umlaut in
            // "Übergabe".
            get { return this.GetPropertyValue<string>("INS_State"); }
            set { this.SetPropertyValue<string>(value, "INS_State"); }
        }

        /// <summary>
        /// Status Nachbearbeitung
        /// </summary>
        public string INS_ProcessingState
        {
            // The post-processing state is a string separate from INS_State. Changing one does not
            // update the other.
            get { return this.GetPropertyValue<string>("INS_ProcessingState"); }
            set { this.SetPropertyValue<string>(value, "INS_ProcessingState"); }
        }

        /// <summary>
        /// Kommentar zum Status für Nachbearbeitung
        /// </summary>
        public string INS_ProcessingMemo
        {
            // Free-text memo that accompanies INS_ProcessingState. It may be null even when a
            // processing state is set.
            get { return this.GetPropertyValue<string>("INS_ProcessingMemo"); }
            set { this.SetPropertyValue<string>(value, "INS_ProcessingMemo"); }
        }

        /// <summary>
        /// Bediener
        /// </summary>
        public string INS_Operating
        {
            // Operator stored as plain text, not as a reference Guid, so it cannot be joined to
            // another record by key.
            get { return this.GetPropertyValue<string>("INS_Operating"); }
            set { this.SetPropertyValue<string>(value, "INS_Operating"); }
        }

        /// <summary>
        /// Abbruchgrund
        /// </summary>
        public string INS_AbortReason
        {
            // The summary's state list includes "Abgebrochen", but this reason is stored
            // independently. Setting or clearing INS_State leaves this text unchanged.
            get { return this.GetPropertyValue<string>("INS_AbortReason"); }
            set { this.SetPropertyValue<string>(value, "INS_AbortReason"); }
        }

        /// <summary>
        /// Zertifikat (z.B. "RSTB 990 derzeit ohne")
        /// </summary>
        public string INS_Certificate
        {
            // Certificate stored as free text, for example the sample value in the summary. It is
            // not validated.
            get { return this.GetPropertyValue<string>("INS_Certificate"); }
            set { this.SetPropertyValue<string>(value, "INS_Certificate"); }
        }

        /// <summary>
        /// Anfangsschacht (letzte Fahrtrichtung)
        /// </summary>
        public string INS_StartManhole
        {
            // Start manhole stored as text. The node references INS_StartNode_REF and
            // INS_EndNode_REF are separate Guid properties and are not derived from this string.
            get { return this.GetPropertyValue<string>("INS_StartManhole"); }
            set { this.SetPropertyValue<string>(value, "INS_StartManhole"); }
        }

        /// <summary>
        /// Kontrollflag ob die Fahrtrichtung gewechselt wurde
        /// </summary>
        public Nullable<int> INS_InspectionDir
        {
            // Described as a flag but typed int?, so it can hold null, 0, 1 or any other int.
            // Readers should not assume only two values.
            get { return this.GetPropertyValue<Nullable<int>>("INS_InspectionDir"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_InspectionDir"); }
        }

        /// <summary>
        /// Referenz auf die Haltungsaufzeichnung - Schacht von
        /// </summary>
        public Nullable<System.Guid> INS_StartNode_REF
        {
            // Nullable Guid reference for the "from" side. It is independent of INS_StartManhole,
            // and the two can disagree.
            get { return this.GetPropertyValue<Nullable<System.Guid>>("INS_StartNode_REF"); }
            set { this.SetPropertyValue<Nullable<System.Guid>>(value, "INS_StartNode_REF"); }
        }

        /// <summary>
        /// Referenz auf die Haltungsaufzeichnung - Schacht bis
        /// </summary>
        public Nullable<System.Guid> INS_EndNode_REF
        {
            // Nullable Guid reference for the "to" side. Like the start reference, existence is
            // not checked here.
            get { return this.GetPropertyValue<Nullable<System.Guid>>("INS_EndNode_REF"); }
            set { this.SetPropertyValue<Nullable<System.Guid>>(value, "INS_EndNode_REF"); }
        }

        /// <summary>
        /// Länge gemessen vom Start der Kanaluntersuchung bis zum Ende der Kanaluntersuchung
        /// </summary>
        /// <remarks>darf auch negativ sein</remarks>
        public Nullable<decimal> INS_EstimatedLength
        {
            // A decimal that, per the remark, may be negative. Do not apply code that assumes
            // lengths are positive; for example, summing 12.5 and -3.5 gives 9.0. Decimal keeps
            // exact decimal digits such as 12.35.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_EstimatedLength"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_EstimatedLength"); }
        }

        /// <summary>
        /// Tatsächlich gemessene Inspizierte Länge
        /// </summary>
        /// <remarks>darf auch negativ sein</remarks>
        public Nullable<decimal> INS_InspectedLength
        {
            // The measured length, which may also be negative. It is stored separately from
            // INS_EstimatedLength, and neither is computed from the other.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_InspectedLength"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_InspectedLength"); }
        }

        /// <summary>
        /// Methode
        /// </summary>
        public string INS_Method
        {
            // Method stored as free text. No list of allowed values is enforced here.
            get { return this.GetPropertyValue<string>("INS_Method"); }
            set { this.SetPropertyValue<string>(value, "INS_Method"); }
        }

        /// <summary>
        /// Zweck
        /// </summary>
        public string INS_Purpose
        {
            // Purpose stored as free text, passed through unchanged.
            get { return this.GetPropertyValue<string>("INS_Purpose"); }
            set { this.SetPropertyValue<string>(value, "INS_Purpose"); }
        }

        /// <summary>
        /// Entwässerungsart
        /// </summary>
        public string INS_Drainage
        {
            // Drainage type as text. A separate statistics field, INS_StatDrainage, exists further
            // down, and the two are not linked.
            get { return this.GetPropertyValue<string>("INS_Drainage"); }
            set { this.SetPropertyValue<string>(value, "INS_Drainage"); }
        }

        /// <summary>
        /// Kanalbetreiber/Abfallbesitzer
        /// </summary>
        public Nullable<System.Guid> INS_Operator_REF
        {
            // Nullable Guid reference for the operator or owner, distinct from the text property
            // INS_Operating.
            get { return this.GetPropertyValue<Nullable<System.Guid>>("INS_Operator_REF"); }
            set { this.SetPropertyValue<Nullable<System.Guid>>(value, "INS_Operator_REF"); }
        }

        /// <summary>
        /// Anwesend vonseiten des Kundens
        /// </summary>
        public Nullable<System.Guid> INS_Present_REF
        {
            // Nullable Guid reference for the person present. The text property INS_Present holds
            // names separately, and the two are not synchronised.
            get { return this.GetPropertyValue<Nullable<System.Guid>>("INS_Present_REF"); }
            set { this.SetPropertyValue<Nullable<System.Guid>>(value, "INS_Present_REF"); }
        }

        /// <summary>
        /// Untersuchungsgerät
        /// </summary>
        public Nullable<System.Guid> INS_Equipment_REF
        {
            // Nullable Guid reference for the equipment. The camera is a separate reference, not a
            // part of this one.
            get { return this.GetPropertyValue<Nullable<System.Guid>>("INS_Equipment_REF"); }
            set { this.SetPropertyValue<Nullable<System.Guid>>(value, "INS_Equipment_REF"); }
        }

        /// <summary>
        /// Kamerain Untersuchungsgerät
        /// </summary>
        public Nullable<System.Guid> INS_Camera_REF
        {
            // Nullable Guid reference for the camera. It can be set without INS_Equipment_REF
            // being set.
            get { return this.GetPropertyValue<Nullable<System.Guid>>("INS_Camera_REF"); }
            set { this.SetPropertyValue<Nullable<System.Guid>>(value, "INS_Camera_REF"); }
        }

        /// <summary>
        /// Stellung der Kamera (Winkelstellung) im UGV
        /// </summary>
        public Nullable<decimal> INS_CameraPreset
        {
            // The camera angle setting is a decimal, so fractional positions such as 22.5 are kept
            // exactly. The unit is not stated here.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_CameraPreset"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_CameraPreset"); }
        }

        /// <summary>
        /// Wetter
        /// </summary>
        public string INS_Weather
        {
            // Weather as free text, passed through unchanged.
            get { return this.GetPropertyValue<string>("INS_Weather"); }
            set { this.SetPropertyValue<string>(value, "INS_Weather"); }
        }

        /// <summary>
        /// Temperatur
        /// </summary>
        public string INS_Temperature
        {
            // Temperature is a string, not a number, so any arithmetic or comparison requires
            // parsing. The text can also carry its own unit.
            get { return this.GetPropertyValue<string>("INS_Temperature"); }
            set { this.SetPropertyValue<string>(value, "INS_Temperature"); }
        }

        /// <summary>
        /// Atmosphäre
        /// </summary>
        public string INS_Atmosphere
        {
            // Atmosphere as free text, passed through unchanged.
            get { return this.GetPropertyValue<string>("INS_Atmosphere"); }
            set { this.SetPropertyValue<string>(value, "INS_Atmosphere"); }
        }

        /// <summary>
        /// Art der Auswertung
        /// </summary>
        public string INS_EvalType
        {
            // Evaluation type as text. It is independent of INS_EvalDate.
            get { return this.GetPropertyValue<string>("INS_EvalType"); }
            set { this.SetPropertyValue<string>(value, "INS_EvalType"); }
        }

        /// <summary>
        /// Auswertungsdatum
        /// </summary>
        public Nullable<System.DateTime> INS_EvalDate
        {
            // Evaluation date as DateTime?. Null means no date is stored.
            get { return this.GetPropertyValue<Nullable<System.DateTime>>("INS_EvalDate"); }
            set { this.SetPropertyValue<Nullable<System.DateTime>>(value, "INS_EvalDate"); }
        }

        /// <summary>
        /// Untersuchungsstrecke gereinigt
        /// </summary>
        public Nullable<int> INS_Cleaned
        {
            // Cleaning flag typed int?, not bool. Besides null and 0, any int value can be stored.
            get { return this.GetPropertyValue<Nullable<int>>("INS_Cleaned"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_Cleaned"); }
        }

        /// <summary>
        /// Reinigungsart der Kanaluntersuchung
        /// </summary>
        public string INS_CleanedMethod
        {
            // Cleaning method as text. It is not tied to the INS_Cleaned flag.
            get { return this.GetPropertyValue<string>("INS_CleanedMethod"); }
            set { this.SetPropertyValue<string>(value, "INS_CleanedMethod"); }
        }

        /// <summary>
        /// Datum der Reinigung im Auftrag
        /// </summary>
        public Nullable<System.DateTime> INS_CleanedDate
        {
            // Cleaning date as DateTime?. A date may be set while INS_Cleaned is null or 0, since
            // nothing links them.
            get { return this.GetPropertyValue<Nullable<System.DateTime>>("INS_CleanedDate"); }
            set { this.SetPropertyValue<Nullable<System.DateTime>>(value, "INS_CleanedDate"); }
        }

        /// <summary>
        /// Flag ob der Untersuchungsabschnitt gespühlt / gereinigt wurde
        /// </summary>
        public Nullable<int> INS_Flushed
        {
            // Flush flag typed int?. The same three-way reading applies: null, zero or another
            // int.
            get { return this.GetPropertyValue<Nullable<int>>("INS_Flushed"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_Flushed"); }
        }

        /// <summary>
        /// Flag ob der Untersuchungsabschnitt geschleust wurde
        /// </summary>
        public Nullable<int> INS_Sucked
        {
            // Flag typed int?, kept separate from INS_Flushed and INS_Cleaned.
            get { return this.GetPropertyValue<Nullable<int>>("INS_Sucked"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_Sucked"); }
        }

        /// <summary>
        /// Flag ob der Untersuchungsabschnitt saniert wurde
        /// </summary>
        public Nullable<int> INS_Rehab
        {
            // Rehabilitation flag typed int?. INS_RehabMethod and INS_RehabDate below are stored
            // independently of it.
            get { return this.GetPropertyValue<Nullable<int>>("INS_Rehab"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_Rehab"); }
        }

        /// <summary>
        /// Sanierungsmethode der Kanaluntersuchung
        /// </summary>
        public string INS_RehabMethod
        {
            // Rehabilitation method as free text.
            get { return this.GetPropertyValue<string>("INS_RehabMethod"); }
            set { this.SetPropertyValue<string>(value, "INS_RehabMethod"); }
        }

        /// <summary>
        /// Datum Sanierung
        /// </summary>
        public Nullable<System.DateTime> INS_RehabDate
        {
            // Rehabilitation date as DateTime?. It is separate from INS_LastRepaired further down.
            get { return this.GetPropertyValue<Nullable<System.DateTime>>("INS_RehabDate"); }
            set { this.SetPropertyValue<Nullable<System.DateTime>>(value, "INS_RehabDate"); }
        }

        /// <summary>
        /// Wird zur Priorisierung von Schäden verwendet
        /// </summary>
        public string INS_Priority
        {
            // Priority is text, so sorting is by string. For example, "10" orders before "2"
            // unless the values are parsed.
            get { return this.GetPropertyValue<string>("INS_Priority"); }
            set { this.SetPropertyValue<string>(value, "INS_Priority"); }
        }

        /// <summary>
        /// Flag ob der Untersuchungsabschnitt erneut untersucht werden soll
        /// </summary>
        public Nullable<int> INS_Verified
        {
            // Flag typed int?. Its value is passed through unchanged and is not interpreted here.
            get { return this.GetPropertyValue<Nullable<int>>("INS_Verified"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_Verified"); }
        }
        
        /// <summary>
        /// Flagbyte
        /// </summary>
        public Nullable<long> INS_Control
        {
            // Stored as long?, which gives 64 bits despite the summary's wording. Bit meanings are
            // not defined in this class. To test a bit, check for null first, then use a mask:
            // with a mask of 4, (value & 4) != 0 tests the third bit.
            get { return this.GetPropertyValue<Nullable<long>>("INS_Control"); }
            set { this.SetPropertyValue<Nullable<long>>(value, "INS_Control"); }
        }

        /// <summary>
        /// Tiefe der Haltung vom Startschacht (kundenabhängig)
        /// </summary>
        public Nullable<decimal> INS_FromNodeDepthCust
        {
            // A depth as decimal, which per the summary depends on the customer. It is nullable,
            // so a missing depth stays distinct from 0.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_FromNodeDepthCust"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_FromNodeDepthCust"); }
        }

        /// <summary>
        /// Tiefe der Haltung vom ersten Zielschacht (kundenabhängig)
        /// </summary>
        public Nullable<decimal> INS_ToNodeDepthCust
        {
            // The "to" depth, stored independently of the "from" depth. A slope or difference
            // needs both to be non-null.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_ToNodeDepthCust"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_ToNodeDepthCust"); }
        }

        /// <summary>
        /// Ort der Höhenmessung Auftraggeber
        /// </summary>
        /// <remarks>e.g. TDWorschd</remarks>
        public string INS_HeightMeaLocationOperator
        {
            // Location of the height measurement as text. The remark names a related field, but
            // nothing maps between them here.
            get { return this.GetPropertyValue<string>("INS_HeightMeaLocationOperator"); }
            set { this.SetPropertyValue<string>(value, "INS_HeightMeaLocationOperator"); }
        }

        /// <summary>
        /// Ort der Höhenmessung Auftragnehmer
        /// </summary>
        /// <remarks>e.g. TDBii</remarks>
        public string INS_HeightMeaLocationClient
        {
            // The counterpart text for the other party's height measurement location, stored
            // separately.
            get { return this.GetPropertyValue<string>("INS_HeightMeaLocationClient"); }
            set { this.SetPropertyValue<string>(value, "INS_HeightMeaLocationClient"); }
        }

        /// <summary>
        /// Informationsqualität Auftraggeber vs. Auftragnehmer
        /// </summary>
        /// <remarks>e.g. TDInfoQualityHeight</remarks>
        public string INS_InfoQuality
        {
            // Information quality as text, passed through unchanged.
            get { return this.GetPropertyValue<string>("INS_InfoQuality"); }
            set { this.SetPropertyValue<string>(value, "INS_InfoQuality"); }
        }

        /// <summary>
        /// Höhendifferenz von Auftragnehmer zu Auftraggeber
        /// </summary>
        /// <remarks>e.g. TDBiiToWorschdHeightDiff</remarks>
        public Nullable<decimal> INS_HeightDiff
        {
            // A signed decimal difference. The summary fixes the direction as contractor to
            // client, so reversing the direction means negating the value: 0.12 becomes -0.12.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_HeightDiff"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_HeightDiff"); }
        }

        /// <summary>
        /// Qualität des Korrekturwertes
        /// </summary>
        public string INS_HeightQuality
        {
            // Quality of the correction value as text. It is not linked to INS_CorrectionValue.
            get { return this.GetPropertyValue<string>("INS_HeightQuality"); }
            set { this.SetPropertyValue<string>(value, "INS_HeightQuality"); }
        }

        /// <summary>
        /// Fehlerwert (Höhenbezug des Vermessungsdatensatzes)
        /// </summary>
        /// <remarks>e.g. ref laser height. TDPolarGain</remarks>
        public Nullable<decimal> INS_ErrorValue
        {
            // A decimal error value for the survey's height reference. It is stored as given, with
            // no unit conversion.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_ErrorValue"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_ErrorValue"); }
        }

        /// <summary>
        /// Korrekturwert (Höhenkorrekturwert des Vermessungsdatensatzes)
        /// </summary>
        /// <remarks>e.g. Correction value for all heights. TDCorrectionValue</remarks>
        public Nullable<decimal> INS_CorrectionValue
        {
            // Per the summary, a decimal correction for all heights. It is not applied to any
            // other property by this class.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_CorrectionValue"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_CorrectionValue"); }
        }

        /// <summary>
        /// Ursprung des Materials
        /// </summary>
        /// <remarks>e.g. ProfileOriginList</remarks>
        public Nullable<int> INS_MaterialOrigin
        {
            // An int? code; per the remark, its values come from a list held elsewhere. The code
            // is not validated here.
            get { return this.GetPropertyValue<Nullable<int>>("INS_MaterialOrigin"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_MaterialOrigin"); }
        }

        /// <summary>
        /// Ursprung des Profils
        /// </summary>
        /// <remarks>e.g. ProfileOriginList</remarks>
        public Nullable<int> INS_ShapeOrigin
        {
            // An int? code from the same kind of list as INS_MaterialOrigin, stored separately.
            get { return this.GetPropertyValue<Nullable<int>>("INS_ShapeOrigin"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_ShapeOrigin"); }
        }

        /// <summary>
        /// Bauvorhaben
        /// </summary>
        /// <remarks>e.g. TDConstruction</remarks>
        public string INS_ContractNumber
        {
            // The construction project as text.
            get { return this.GetPropertyValue<string>("INS_ContractNumber"); }
            set { this.SetPropertyValue<string>(value, "INS_ContractNumber"); }
        }

        /// <summary>
        /// Blatt-Nr.
        /// </summary>
        /// <remarks>e.g. TDSheetNo</remarks>
        public Nullable<int> INS_SheetNumber
        {
            // The sheet number is int?, so values like "3a" cannot be stored, while INS_MapNumber
            // below is text.
            get { return this.GetPropertyValue<Nullable<int>>("INS_SheetNumber"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_SheetNumber"); }
        }

        /// <summary>
        /// Plan-Nr.
        /// </summary>
        /// <remarks>e.g. TDPlanNo</remarks>
        public string INS_MapNumber
        {
            // The plan number is a string and keeps any formatting given to it.
            get { return this.GetPropertyValue<string>("INS_MapNumber"); }
            set { this.SetPropertyValue<string>(value, "INS_MapNumber"); }
        }

        /// <summary>
        /// Prüfungs-Nr.
        /// </summary>
        /// <remarks>e.g. TDTestNo</remarks>
        public string INS_RapportNumber
        {
            // The test number is text.
            get { return this.GetPropertyValue<string>("INS_RapportNumber"); }
            set { this.SetPropertyValue<string>(value, "INS_RapportNumber"); }
        }

        /// <summary>
        /// Prüfungsart
        /// </summary>
        /// <remarks>e.g. TDTestType</remarks>
        public string INS_RapportType
        {
            // The test type is text.
            get { return this.GetPropertyValue<string>("INS_RapportType"); }
            set { this.SetPropertyValue<string>(value, "INS_RapportType"); }
        }

        /// <summary>
        /// Forderung
        /// </summary>
        /// <remarks>e.g. TDMeasurementRequest</remarks>
        public string INS_Demand
        {
            // The requirement is text; its date is stored in INS_DemandDate.
            get { return this.GetPropertyValue<string>("INS_Demand"); }
            set { this.SetPropertyValue<string>(value, "INS_Demand"); }
        }

        /// <summary>
        /// Datum der Forderung
        /// </summary>
        /// <remarks>e.g. TDMeasurementRequestDate</remarks>
        public Nullable<System.DateTime> INS_DemandDate
        {
            // The requirement date as DateTime?, independent of INS_Demand.
            get { return this.GetPropertyValue<Nullable<System.DateTime>>("INS_DemandDate"); }
            set { this.SetPropertyValue<Nullable<System.DateTime>>(value, "INS_DemandDate"); }
        }

        /// <summary>
        /// Beobachter
        /// </summary>
        /// <remarks>e.g. TDObserver</remarks>
        public string INS_Observer
        {
            // The observer as text.
            get { return this.GetPropertyValue<string>("INS_Observer"); }
            set { this.SetPropertyValue<string>(value, "INS_Observer"); }
        }

        /// <summary>
        /// Prüfdruck Dichtheitsprüfung
        /// </summary>
        /// <remarks>e.g. TDPrUnderpressurel</remarks>
        public Nullable<decimal> INS_Pressure
        {
            // The test pressure as decimal. No unit is attached in this class, so callers must
            // know the unit used.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_Pressure"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_Pressure"); }
        }

        /// <summary>
        /// WBK-Zahl (Bewertung)
        /// </summary>
        /// <remarks>e.g. TDRateNumber</remarks>
        public Nullable<decimal> INS_RateValue
        {
            // The computed rating as decimal. INS_RateManual below holds a manual value as text,
            // and the two are not synchronised.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_RateValue"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_RateValue"); }
        }

        /// <summary>
        /// WBK-Zahl manuell
        /// </summary>
        /// <remarks>e.g. TDRateNumberManual</remarks>
        public string INS_RateManual
        {
            // The manual rating is a string, so it can hold values that INS_RateValue cannot;
            // comparing the two requires parsing.
            get { return this.GetPropertyValue<string>("INS_RateManual"); }
            set { this.SetPropertyValue<string>(value, "INS_RateManual"); }
        }

        /// <summary>
        /// Text Bewertung
        /// </summary>
        /// <remarks>e.g. TDRateComment</remarks>
        public string INS_RateText
        {
            // The rating comment as text.
            get { return this.GetPropertyValue<string>("INS_RateText"); }
            set { this.SetPropertyValue<string>(value, "INS_RateText"); }
        }

        /// <summary>
        /// Datum der Bewertung
        /// </summary>
        /// <remarks>e.g. TDRateDate</remarks>
        public Nullable<System.DateTime> INS_RateDate
        {
            // The rating date as DateTime?.
            get { return this.GetPropertyValue<Nullable<System.DateTime>>("INS_RateDate"); }
            set { this.SetPropertyValue<Nullable<System.DateTime>>(value, "INS_RateDate"); }
        }

        /// <summary>
        /// Bewertung ges. - Visa
        /// </summary>
        /// <remarks>e.g. TDRateVisa</remarks>
        public string INS_RateVisa
        {
            // The rating sign-off as text.
            get { return this.GetPropertyValue<string>("INS_RateVisa"); }
            set { this.SetPropertyValue<string>(value, "INS_RateVisa"); }
        }

        /// <summary>
        /// Gütegrad Tiefbaumaßnahmen für Dränagen - Schadenklasse
        /// </summary>
        /// <remarks>e.g. DW_ELQualityGradSewC</remarks>
        public Nullable<decimal> INS_HighestGrade
        {
            // A grade stored as decimal, so fractional grades are possible. Null means no grade.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_HighestGrade"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_HighestGrade"); }
        }

        /// <summary>
        /// Tideneinfluss
        /// </summary>
        /// <remarks>e.g. TDICTidalInfluence or IMTCTidalInfluence</remarks>
        public string INS_TidalInfluence
        {
            // Tidal influence as text.
            get { return this.GetPropertyValue<string>("INS_TidalInfluence"); }
            set { this.SetPropertyValue<string>(value, "INS_TidalInfluence"); }
        }

        /// <summary>
        /// Art der Entwässerung
        /// </summary>
        /// <remarks>e.g. IMTCDrainageTypeStat</remarks>
        public string INS_StatDrainage
        {
            // Drainage type for statistics as text. It is separate from INS_Drainage.
            get { return this.GetPropertyValue<string>("INS_StatDrainage"); }
            set { this.SetPropertyValue<string>(value, "INS_StatDrainage"); }
        }

        /// <summary>
        /// Wasserstand
        /// </summary>
        /// <remarks>e.g. IMTCWaterLevelStat</remarks>
        public Nullable<decimal> INS_StatWaterLevel
        {
            // The water level is decimal, while the water type below is text.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_StatWaterLevel"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_StatWaterLevel"); }
        }

        /// <summary>
        /// Wasserart
        /// </summary>
        /// <remarks>e.g. IMTCWaterTypeStat</remarks>
        public string INS_StatWaterType
        {
            // The water type as text.
            get { return this.GetPropertyValue<string>("INS_StatWaterType"); }
            set { this.SetPropertyValue<string>(value, "INS_StatWaterType"); }
        }

        /// <summary>
        /// Schutzgebiet
        /// </summary>
        /// <remarks>e.g. IMTCProtectedAreaStat</remarks>
        public string INS_StatProtArea
        {
            // The protected area as text.
            get { return this.GetPropertyValue<string>("INS_StatProtArea"); }
            set { this.SetPropertyValue<string>(value, "INS_StatProtArea"); }
        }

        /// <summary>
        /// Bodenart
        /// </summary>
        /// <remarks>e.g. IMTCSoilTypeStat</remarks>
        public string INS_StatSoilType
        {
            // The soil type as text.
            get { return this.GetPropertyValue<string>("INS_StatSoilType"); }
            set { this.SetPropertyValue<string>(value, "INS_StatSoilType"); }
        }

        /// <summary>
        /// Grundwasser
        /// </summary>
        /// <remarks>e.g. IMTCGroundWaterStat</remarks>
        public string INS_StatGroundWater
        {
            // Groundwater as text.
            get { return this.GetPropertyValue<string>("INS_StatGroundWater"); }
            set { this.SetPropertyValue<string>(value, "INS_StatGroundWater"); }
        }

        /// <summary>
        /// Schadenslängen
        /// </summary>
        /// <remarks>e.g. IMTCPlaceLengthDefectsStat</remarks>
        public Nullable<bool> INS_StatDefectLength
        {
            // bool? gives three states: null (not set), false and true. Code that tests only ==
            // true treats null the same as false.
            get { return this.GetPropertyValue<Nullable<bool>>("INS_StatDefectLength"); }
            set { this.SetPropertyValue<Nullable<bool>>(value, "INS_StatDefectLength"); }
        }

        /// <summary>
        /// Schadensdichte
        /// </summary>
        /// <remarks>e.g. IMTCDefectDensityStat</remarks>
        public Nullable<bool> INS_StatDefectDensity
        {
            // The same three-state bool? rule applies as for INS_StatDefectLength.
            get { return this.GetPropertyValue<Nullable<bool>>("INS_StatDefectDensity"); }
            set { this.SetPropertyValue<Nullable<bool>>(value, "INS_StatDefectDensity"); }
        }

        /// <summary>
        /// Stichproben
        /// </summary>
        /// <remarks>e.g. IMTCPointInSampleStat</remarks>
        public Nullable<int> INS_StatStatePoints
        {
            // The number of sample points as int?.
            get { return this.GetPropertyValue<Nullable<int>>("INS_StatStatePoints"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_StatStatePoints"); }
        }

        /// <summary>
        /// Hydraulik-Kennzahl Nutzungsparameter der Haltung
        /// </summary>
        /// <remarks>e.g. IMTCHydrCalDSParameterStat</remarks>
        public Nullable<decimal> INS_StatHydraulicCoeff
        {
            // A hydraulic coefficient as decimal, stored as given.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_StatHydraulicCoeff"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_StatHydraulicCoeff"); }
        }

        /// <summary>
        /// Kennzahl Entwässerungsart
        /// </summary>
        /// <remarks>e.g. IMTCDrainDSOneParameterStat</remarks>
        public Nullable<decimal> INS_StatDrainCoeff
        {
            // A drainage coefficient as decimal, not derived from INS_StatDrainage.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_StatDrainCoeff"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_StatDrainCoeff"); }
        }

        /// <summary>
        /// Kennzahl Wasserart
        /// </summary>
        /// <remarks>e.g. IMTCGradWaterTypeStat</remarks>
        public Nullable<decimal> INS_StatWaterCoeff
        {
            // A water type coefficient as decimal, not derived from INS_StatWaterType.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_StatWaterCoeff"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_StatWaterCoeff"); }
        }

        /// <summary>
        /// Bauweise
        /// </summary>
        /// <remarks>e.g. IMTCConstructionTypeStat</remarks>
        public Nullable<int> INS_StatConstrType
        {
            // The construction type as an int? code; the code list is not defined here.
            get { return this.GetPropertyValue<Nullable<int>>("INS_StatConstrType"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_StatConstrType"); }
        }

        /// <summary>
        /// Kennzahl Baujahr
        /// </summary>
        /// <remarks>e.g. IMTCGradTypeOfBuildingStat</remarks>
        public Nullable<decimal> INS_StatYearBuiltCoeff
        {
            // A year-built coefficient as decimal. It is separate from the plain year in
            // INS_StartYear.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_StatYearBuiltCoeff"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_StatYearBuiltCoeff"); }
        }

        /// <summary>
        /// Überdeckungkennzahl
        /// </summary>
        /// <remarks>e.g. IMTCGradCoverStat</remarks>
        public Nullable<decimal> INS_StatOverlapCoeff
        {
            // A cover coefficient as decimal.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_StatOverlapCoeff"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_StatOverlapCoeff"); }
        }

        /// <summary>
        /// Verkehrsbelastung
        /// </summary>
        /// <remarks>e.g. IMTCTrafficLoadStat</remarks>
        public string INS_StatTrafficGrade
        {
            // The traffic load is text, while the traffic volume below is a count.
            get { return this.GetPropertyValue<string>("INS_StatTrafficGrade"); }
            set { this.SetPropertyValue<string>(value, "INS_StatTrafficGrade"); }
        }

        /// <summary>
        /// Verkehrsaufkommen in Kfz/Tag
        /// </summary>
        /// <remarks>e.g. IMTCGradTrafficVolumeStat</remarks>
        public Nullable<int> INS_StatTrafficFlow
        {
            // Vehicles per day as int?. An int holds up to 2,147,483,647.
            get { return this.GetPropertyValue<Nullable<int>>("INS_StatTrafficFlow"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_StatTrafficFlow"); }
        }

        /// <summary>
        /// Medientyp der Fotoaufnahme
        /// </summary>
        /// <remarks>e.g. LorroTiaMedienTypList</remarks>
        public string INS_PhotoMedia
        {
            // The photo media type as text.
            get { return this.GetPropertyValue<string>("INS_PhotoMedia"); }
            set { this.SetPropertyValue<string>(value, "INS_PhotoMedia"); }
        }

        /// <summary>
        /// einer Medienreferenz der bildhaften Darstellung
        /// </summary>
        /// <remarks>e.g. TDMediaIDJpeg</remarks>
        public string INS_PhotoRef
        {
            // The photo media reference is a string, not a Guid.
            get { return this.GetPropertyValue<string>("INS_PhotoRef"); }
            set { this.SetPropertyValue<string>(value, "INS_PhotoRef"); }
        }

        /// <summary>
        /// Medientyp der Filmaufnahme
        /// </summary>
        /// <remarks>e.g. LorroTiaMedienTypList</remarks>
        public string INS_VideoMedia
        {
            // The video media type as text.
            get { return this.GetPropertyValue<string>("INS_VideoMedia"); }
            set { this.SetPropertyValue<string>(value, "INS_VideoMedia"); }
        }

        /// <summary>
        /// einer Medienreferenz der Filmaufnahme
        /// </summary>
        /// <remarks>e.g. TDMediaIDMpeg</remarks>
        public string INS_VideoRef
        {
            // The video media reference as a string, paired by meaning with INS_VideoMedia but
            // stored separately.
            get { return this.GetPropertyValue<string>("INS_VideoRef"); }
            set { this.SetPropertyValue<string>(value, "INS_VideoRef"); }
        }

        /// <summary>
        /// Inhaltliche Bewertung Typ
        /// </summary>
        public string INS_VideoType
        {
            // The type of content rating as text.
            get { return this.GetPropertyValue<string>("INS_VideoType"); }
            set { this.SetPropertyValue<string>(value, "INS_VideoType"); }
        }

        /// <summary>
        /// imperiale Längeneinheiten
        /// </summary>
        public Nullable<bool> INS_IsImperial
        {
            // Length properties in this class are plain decimals with no unit attached, and this
            // bool? is the only unit marker among them. A null value states neither imperial nor
            // metric.
            get { return this.GetPropertyValue<Nullable<bool>>("INS_IsImperial"); }
            set { this.SetPropertyValue<Nullable<bool>>(value, "INS_IsImperial"); }
        }

        /// <summary>
        /// inhaltliche Bewertung radial
        /// </summary>
        public string INS_RadialRef
        {
            // The radial content rating as text.
            get { return this.GetPropertyValue<string>("INS_RadialRef"); }
            set { this.SetPropertyValue<string>(value, "INS_RadialRef"); }
        }

        /// <summary>
        /// inhaltliche Bewertung axial
        /// </summary>
        public string INS_AxialRef
        {
            // The axial content rating as text.
            get { return this.GetPropertyValue<string>("INS_AxialRef"); }
            set { this.SetPropertyValue<string>(value, "INS_AxialRef"); }
        }

        /// <summary>
        /// Aufnahmerichtung wurde von Gerät (auto) gewendet
        /// </summary>
        public Nullable<int> INS_ReverseSetup
        {
            // Per the summary, set when the recording direction was turned by the device. It is
            // typed int? rather than bool.
            get { return this.GetPropertyValue<Nullable<int>>("INS_ReverseSetup"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_ReverseSetup"); }
        }

        /// <summary>
        /// free text
        /// </summary>
        public string INS_Memo
        {
            // A free-text memo, passed through unchanged.
            get { return this.GetPropertyValue<string>("INS_Memo"); }
            set { this.SetPropertyValue<string>(value, "INS_Memo"); }
        }

        /// <summary>
        /// Name Software
        /// </summary>
        public string INS_SoftwareName
        {
            // The software name as text; its version is stored separately.
            get { return this.GetPropertyValue<string>("INS_SoftwareName"); }
            set { this.SetPropertyValue<string>(value, "INS_SoftwareName"); }
        }

        /// <summary>
        /// Version Software
        /// </summary>
        public string INS_SoftwareVersion
        {
            // The software version is text, so any version comparison needs parsing.
            get { return this.GetPropertyValue<string>("INS_SoftwareVersion"); }
            set { this.SetPropertyValue<string>(value, "INS_SoftwareVersion"); }
        }

        /// <summary>
        /// End Object
        /// </summary>
        public string INS_EndObject
        {
            // The end object as text.
            get { return this.GetPropertyValue<string>("INS_EndObject"); }
            set { this.SetPropertyValue<string>(value, "INS_EndObject"); }
        }

        /// <summary>
        /// End Object Typ
        /// </summary>
        public string INS_EndObjectType
        {
            // The end object type as text, stored independently of INS_EndObject.
            get { return this.GetPropertyValue<string>("INS_EndObjectType"); }
            set { this.SetPropertyValue<string>(value, "INS_EndObjectType"); }
        }

        /// <summary>
        /// Description of the process used to collect position data
        /// </summary>
        public string INS_Geo_ProcessDescription
        {
            // A description of the position-capture process as text.
            get { return this.GetPropertyValue<string>("INS_Geo_ProcessDescription"); }
            set { this.SetPropertyValue<string>(value, "INS_Geo_ProcessDescription"); }
        }

        /// <summary>
        /// Object Location
        /// </summary>
        public Nullable<int> INS_Geo_ObjArt
        {
            // The object location as an int? code.
            get { return this.GetPropertyValue<Nullable<int>>("INS_Geo_ObjArt"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_Geo_ObjArt"); }
        }

        /// <summary>
        /// ODX ObjectType
        /// </summary>
        public string INS_Geo_ObjectType
        {
            // The object type as text.
            get { return this.GetPropertyValue<string>("INS_Geo_ObjectType"); }
            set { this.SetPropertyValue<string>(value, "INS_Geo_ObjectType"); }
        }

        /// <summary>
        /// PositionAccuracy = letzter Schacht um es mit Baupläne zu vergleichen
        /// </summary>
        /// <remarks>e.g. LorroTiaManhRefList</remarks>
        public string INS_Geo_PositionAccuracy
        {
            // Despite the name, this holds text, per the summary a reference to the last manhole.
            // It is not a numeric accuracy.
            get { return this.GetPropertyValue<string>("INS_Geo_PositionAccuracy"); }
            set { this.SetPropertyValue<string>(value, "INS_Geo_PositionAccuracy"); }
        }

        /// <summary>
        /// HeightAccuracy
        /// </summary>
        /// <remarks>e.g. LorroTiaHeightRefList</remarks>
        public string INS_Geo_HeightAccuracy
        {
            // Height accuracy stored as text, not as a number.
            get { return this.GetPropertyValue<string>("INS_Geo_HeightAccuracy"); }
            set { this.SetPropertyValue<string>(value, "INS_Geo_HeightAccuracy"); }
        }

        /// <summary>
        /// Kommentar zu diesem Inspektionsabschnitt
        /// </summary>
        public string INS_Geo_Comment
        {
            // A comment on this section as text.
            get { return this.GetPropertyValue<string>("INS_Geo_Comment"); }
            set { this.SetPropertyValue<string>(value, "INS_Geo_Comment"); }
        }

        /// <summary>
        /// affine Transformationsmatrix
        /// </summary>
        /// <remarks>e.g. TransformMatrixModified</remarks>
        public string INS_TransformMatrix
        {
            // The affine matrix is stored as a single string. Its element order and separator are
            // not defined here, so readers and writers must agree on the format elsewhere.
            get { return this.GetPropertyValue<string>("INS_TransformMatrix"); }
            set { this.SetPropertyValue<string>(value, "INS_TransformMatrix"); }
        }

        /// <remarks>e.g. MakeShapeWKT</remarks>
        public string INS_Shape_WKT
        {
            // Geometry as Well-Known Text, a plain string. Nothing here parses or validates it, so
            // malformed text is stored as is.
            get { return this.GetPropertyValue<string>("INS_Shape_WKT"); }
            set { this.SetPropertyValue<string>(value, "INS_Shape_WKT"); }
        }

        /// <summary>
        /// TDSensorDist
        /// </summary>
        public string INS_Spare1
        {
            // The generic Spare1 key is what the base store uses. The name in the summary does not
            // appear in any lookup.
            get { return this.GetPropertyValue<string>("INS_Spare1"); }
            set { this.SetPropertyValue<string>(value, "INS_Spare1"); }
        }

        /// <summary>
        /// TDCounter
        /// </summary>
        public string INS_Spare2
        {
            // As with Spare1, the key stays INS_Spare2 regardless of the summary's label.
            get { return this.GetPropertyValue<string>("INS_Spare2"); }
            set { this.SetPropertyValue<string>(value, "INS_Spare2"); }
        }

        /// <summary>
        /// TDSensorDist180
        /// </summary>
        public string INS_Spare3
        {
            // A generic string slot whose summary gives its mapped name. The key is INS_Spare3.
            get { return this.GetPropertyValue<string>("INS_Spare3"); }
            set { this.SetPropertyValue<string>(value, "INS_Spare3"); }
        }

        /// <summary>
        /// TDCounter180
        /// </summary>
        public string INS_Spare4
        {
            // A generic string slot. The key is INS_Spare4.
            get { return this.GetPropertyValue<string>("INS_Spare4"); }
            set { this.SetPropertyValue<string>(value, "INS_Spare4"); }
        }

        /// <summary>
        /// TCJVStart
        /// </summary>
        public string INS_Spare5
        {
            // A generic string slot. The key is INS_Spare5.
            get { return this.GetPropertyValue<string>("INS_Spare5"); }
            set { this.SetPropertyValue<string>(value, "INS_Spare5"); }
        }

        /// <summary>
        /// TCJVEnde
        /// </summary>
        public string INS_Spare6
        {
            // A generic string slot. The key is INS_Spare6.
            get { return this.GetPropertyValue<string>("INS_Spare6"); }
            set { this.SetPropertyValue<string>(value, "INS_Spare6"); }
        }

        /// <summary>
        /// TCJVBis
        /// </summary>
        public string INS_Spare7
        {
            // A generic string slot. The key is INS_Spare7.
            get { return this.GetPropertyValue<string>("INS_Spare7"); }
            set { this.SetPropertyValue<string>(value, "INS_Spare7"); }
        }

        /// <summary>
        /// TCJVVor
        /// </summary>
        public string INS_Spare8
        {
            // A generic string slot. The key is INS_Spare8.
            get { return this.GetPropertyValue<string>("INS_Spare8"); }
            set { this.SetPropertyValue<string>(value, "INS_Spare8"); }
        }

        /// <summary>
        /// TDFPlatform
        /// </summary>
        public string INS_Spare9
        {
            // A generic string slot. The key is INS_Spare9.
            get { return this.GetPropertyValue<string>("INS_Spare9"); }
            set { this.SetPropertyValue<string>(value, "INS_Spare9"); }
        }

        /// <summary>
        /// TCVerWrt8
        /// </summary>
        public string INS_Spare10
        {
            // A generic string slot, the last of the string spares. The key is INS_Spare10.
            get { return this.GetPropertyValue<string>("INS_Spare10"); }
            set { this.SetPropertyValue<string>(value, "INS_Spare10"); }
        }

        /// <summary>
        /// TDCJVStartTime
        /// </summary>
        public System.DateTime? INS_Spare11
        {
            // From Spare11 to Spare13 the spare slots change type to DateTime?, so the type
            // argument here differs from that of Spare1 to Spare10.
            get { return this.GetPropertyValue<System.DateTime?>("INS_Spare11"); }
            set { this.SetPropertyValue<System.DateTime?>(value, "INS_Spare11"); }
        }

        /// <summary>
        /// TDCJVNextTime
        /// </summary>
        public System.DateTime? INS_Spare12
        {
            // A DateTime? spare slot. The key is INS_Spare12.
            get { return this.GetPropertyValue<System.DateTime?>("INS_Spare12"); }
            set { this.SetPropertyValue<System.DateTime?>(value, "INS_Spare12"); }
        }

        /// <summary>
        /// TDCJVEndTime
        /// </summary>
        public System.DateTime? INS_Spare13
        {
            // A DateTime? spare slot, the last of the date spares. The key is INS_Spare13.
            get { return this.GetPropertyValue<System.DateTime?>("INS_Spare13"); }
            set { this.SetPropertyValue<System.DateTime?>(value, "INS_Spare13"); }
        }

        /// <summary>
        /// VerWrtZg8 - Korrekturwert Zeigerwerk
        /// </summary>
        public Nullable<decimal> INS_Spare14
        {
            // From Spare14 to Spare16 the spares are decimal?. The summary calls this one a
            // correction value.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_Spare14"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_Spare14"); }
        }

        /// <summary>
        /// TDCJVStartTimeDiff
        /// </summary>
        public Nullable<decimal> INS_Spare15
        {
            // A decimal? spare slot. The key is INS_Spare15.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_Spare15"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_Spare15"); }
        }

        /// <summary>
        /// TDCJVEndTimeDiff
        /// </summary>
        public Nullable<decimal> INS_Spare16
        {
            // A decimal? spare slot, the last spare. The key is INS_Spare16.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_Spare16"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_Spare16"); }
        }

        /// <summary>
        /// Material
        /// </summary>
        /// <remarks>e.g. LorroTiaMaterialList</remarks>
        public string INS_Material
        {
            // The material as text; per the remark, its values come from a list.
            get { return this.GetPropertyValue<string>("INS_Material"); }
            set { this.SetPropertyValue<string>(value, "INS_Material"); }
        }

        /// <summary>
        /// Profilform
        /// </summary>
        /// <remarks>e.g. LorroTiaShapeList</remarks>
        public string INS_Shape
        {
            // The profile shape as text. INS_Size1 and INS_Size2 carry its dimensions separately.
            get { return this.GetPropertyValue<string>("INS_Shape"); }
            set { this.SetPropertyValue<string>(value, "INS_Shape"); }
        }

        /// <summary>
        /// Profilgröße 1
        /// </summary>
        public Nullable<decimal> INS_Size1
        {
            // The first profile dimension as decimal. No unit is attached; see INS_IsImperial.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_Size1"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_Size1"); }
        }

        /// <summary>
        /// Profilgröße 2
        /// </summary>
        public Nullable<decimal> INS_Size2
        {
            // The second profile dimension. It may be null for shapes described by one size.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_Size2"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_Size2"); }
        }

        /// <summary>
        /// Bauproduktenhöhe
        /// </summary>
        public Nullable<decimal> INS_Height
        {
            // A height as decimal.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_Height"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_Height"); }
        }

        /// <summary>
        /// Besonderheiten des Kanals (Ergänzung zur Abmessung)
        /// </summary>
        /// <remarks>e.g. LorroTiaDimensionBstList or IMTCBSTAddDimensionStat </remarks>
        public string INS_DimBST
        {
            // Dimension notes as text.
            get { return this.GetPropertyValue<string>("INS_DimBST"); }
            set { this.SetPropertyValue<string>(value, "INS_DimBST"); }
        }

        /// <summary>
        /// Besonderheiten des Kanals (Ergänzung zum Material)
        /// </summary>
        public string INS_MaterialBST
        {
            // Material notes as text, separate from INS_Material.
            get { return this.GetPropertyValue<string>("INS_MaterialBST"); }
            set { this.SetPropertyValue<string>(value, "INS_MaterialBST"); }
        }

        /// <summary>
        /// Vermessungsdatensatz
        /// </summary>
        public Nullable<System.Guid> INS_Measurement_REF
        {
            // A nullable Guid reference to a survey record.
            get { return this.GetPropertyValue<Nullable<System.Guid>>("INS_Measurement_REF"); }
            set { this.SetPropertyValue<Nullable<System.Guid>>(value, "INS_Measurement_REF"); }
        }

        /// <summary>
        /// Name Prüfer
        /// </summary>
        public string INS_ReviewedBy
        {
            // The reviewer's name as text.
            get { return this.GetPropertyValue<string>("INS_ReviewedBy"); }
            set { this.SetPropertyValue<string>(value, "INS_ReviewedBy"); }
        }

        /// <summary>
        /// Prüfernummer
        /// </summary>
        public string INS_ReviewerCertificateNumber
        {
            // The reviewer number is text, so it keeps leading zeros.
            get { return this.GetPropertyValue<string>("INS_ReviewerCertificateNumber"); }
            set { this.SetPropertyValue<string>(value, "INS_ReviewerCertificateNumber"); }
        }

        /// <summary>
        /// Bedeutung des Schadenseinflusses für die Funktionserfüllung
        /// </summary>
        /// <remarks>e.g. ConsequenceOfFailureList</remarks>
        public string INS_ConsequenceOfFailure
        {
            // The consequence of failure as text.
            get { return this.GetPropertyValue<string>("INS_ConsequenceOfFailure"); }
            set { this.SetPropertyValue<string>(value, "INS_ConsequenceOfFailure"); }
        }

        /// <summary>
        /// Straßenabschnitt
        /// </summary>
        public string INS_Sat
        {
            // The street section as text.
            get { return this.GetPropertyValue<string>("INS_Sat"); }
            set { this.SetPropertyValue<string>(value, "INS_Sat"); }
        }

        /// <summary>
        /// Einbauort
        /// </summary>
        public string INS_SatInUse
        {
            // The installation location as text.
            get { return this.GetPropertyValue<string>("INS_SatInUse"); }
            set { this.SetPropertyValue<string>(value, "INS_SatInUse"); }
        }

        /// <summary>
        /// SAT-Nr.
        /// </summary>
        public string INS_SatNo
        {
            // A number stored as a string.
            get { return this.GetPropertyValue<string>("INS_SatNo"); }
            set { this.SetPropertyValue<string>(value, "INS_SatNo"); }
        }

        /// <summary>
        /// Reparatur-Nr.
        /// </summary>
        public string INS_Repair
        {
            // The repair number as text.
            get { return this.GetPropertyValue<string>("INS_Repair"); }
            set { this.SetPropertyValue<string>(value, "INS_Repair"); }
        }

        /// <summary>
        /// Ablage
        /// </summary>
        public string INS_Documentation
        {
            // The filing location as text.
            get { return this.GetPropertyValue<string>("INS_Documentation"); }
            set { this.SetPropertyValue<string>(value, "INS_Documentation"); }
        }

        /// <summary>
        /// Datum
        /// </summary>
        public System.DateTime? INS_ReviewDate
        {
            // The review date as DateTime?.
            get { return this.GetPropertyValue<System.DateTime?>("INS_ReviewDate"); }
            set { this.SetPropertyValue<System.DateTime?>(value, "INS_ReviewDate"); }
        }

        /// <summary>
        /// Baujahr
        /// </summary>
        public Nullable<int> INS_StartYear
        {
            // The year built as int?; for example, 1975 is stored as that integer, not as a date.
            get { return this.GetPropertyValue<Nullable<int>>("INS_StartYear"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_StartYear"); }
        }

        /// <summary>
        /// Bauaktennummer
        /// </summary>
        public string INS_ProjectNo
        {
            // The file number as text.
            get { return this.GetPropertyValue<string>("INS_ProjectNo"); }
            set { this.SetPropertyValue<string>(value, "INS_ProjectNo"); }
        }

        /// <summary>
        /// Bauherrennummer
        /// </summary>
        public string INS_ConstructionNo
        {
            // The owner number as text.
            get { return this.GetPropertyValue<string>("INS_ConstructionNo"); }
            set { this.SetPropertyValue<string>(value, "INS_ConstructionNo"); }
        }

        /// <summary>
        /// Gruppennummer
        /// </summary>
        public string INS_GroupNo
        {
            // The group number as text.
            get { return this.GetPropertyValue<string>("INS_GroupNo"); }
            set { this.SetPropertyValue<string>(value, "INS_GroupNo"); }
        }

        /// <summary>
        /// Fremdreferenz auf Gemeinde (Angabe des Buchstabenkürzel gemäß amtlicher Postleitzahl)
        /// </summary>
        public string INS_Municipality
        {
            // Per the summary, a letter code for the municipality. It is stored as a string and
            // not checked.
            get { return this.GetPropertyValue<string>("INS_Municipality"); }
            set { this.SetPropertyValue<string>(value, "INS_Municipality"); }
        }

        /// <summary>
        /// Art des Kontrollschachtes
        /// </summary>
        public string INS_SectionType
        {
            // The type as text.
            get { return this.GetPropertyValue<string>("INS_SectionType"); }
            set { this.SetPropertyValue<string>(value, "INS_SectionType"); }
        }

        /// <summary>
        /// Eigene Auftragsnummer
        /// </summary>
        public string INS_OrderNumber
        {
            // The own order number as text. It is separate from INS_Job_FK, which is a Guid
            // reference.
            get { return this.GetPropertyValue<string>("INS_OrderNumber"); }
            set { this.SetPropertyValue<string>(value, "INS_OrderNumber"); }
        }

        /// <summary>
        /// Art des Auftrages (AG Auftraggeber; Ver Versicherung; Bas Baustelle; Ext Dachkanäle; Hauseigentümer)
        /// </summary>
        public string INS_OrderType
        {
            // The summary lists codes, but any string is accepted, and comparisons are case and
            // spelling sensitive.
            get { return this.GetPropertyValue<string>("INS_OrderType"); }
            set { this.SetPropertyValue<string>(value, "INS_OrderType"); }
        }

        /// <summary>
        /// Anwesende Personen
        /// </summary>
        public string INS_Present
        {
            // Names of the people present as free text, independent of INS_Present_REF.
            get { return this.GetPropertyValue<string>("INS_Present"); }
            set { this.SetPropertyValue<string>(value, "INS_Present"); }
        }

        /// <summary>
        /// Art der Zustandserfassung (liste oder eigene Defintion)
        /// </summary>
        public string INS_SurveyType
        {
            // The survey type as text, which can be a list value or a custom definition.
            get { return this.GetPropertyValue<string>("INS_SurveyType"); }
            set { this.SetPropertyValue<string>(value, "INS_SurveyType"); }
        }

        /// <summary>
        /// Schwierigkeitsgerad
        /// </summary>
        public string INS_Difficulty
        {
            // The difficulty as text.
            get { return this.GetPropertyValue<string>("INS_Difficulty"); }
            set { this.SetPropertyValue<string>(value, "INS_Difficulty"); }
        }

        /// <summary>
        /// Nutzungsart
        /// </summary>
        public string INS_Usage
        {
            // The usage type as text.
            get { return this.GetPropertyValue<string>("INS_Usage"); }
            set { this.SetPropertyValue<string>(value, "INS_Usage"); }
        }

        /// <summary>
        /// GAEB
        /// </summary>
        public string INS_GAEBStatus
        {
            // A status string, stored as given.
            get { return this.GetPropertyValue<string>("INS_GAEBStatus"); }
            set { this.SetPropertyValue<string>(value, "INS_GAEBStatus"); }
        }

        /// <summary>
        /// MERGE
        /// </summary>
        public string INS_MERGEStatus
        {
            // A status string, stored independently of the other status properties.
            get { return this.GetPropertyValue<string>("INS_MERGEStatus"); }
            set { this.SetPropertyValue<string>(value, "INS_MERGEStatus"); }
        }

        /// <summary>
        /// AVA
        /// </summary>
        public string INS_WORKStatus
        {
            // A status string. The key is INS_WORKStatus.
            get { return this.GetPropertyValue<string>("INS_WORKStatus"); }
            set { this.SetPropertyValue<string>(value, "INS_WORKStatus"); }
        }

        /// <summary>
        /// Letzte Reinigung
        /// </summary>
        public Nullable<System.DateTime> INS_LastCleaned
        {
            // The last cleaning as DateTime?. It is separate from INS_CleanedDate, and neither is
            // updated from the other.
            get { return this.GetPropertyValue<Nullable<System.DateTime>>("INS_LastCleaned"); }
            set { this.SetPropertyValue<Nullable<System.DateTime>>(value, "INS_LastCleaned"); }
        }

        /// <summary>
        /// Letzte Sanierung
        /// </summary>
        public Nullable<System.DateTime> INS_LastRepaired
        {
            // The last repair as DateTime?. It is separate from INS_RehabDate.
            get { return this.GetPropertyValue<Nullable<System.DateTime>>("INS_LastRepaired"); }
            set { this.SetPropertyValue<Nullable<System.DateTime>>(value, "INS_LastRepaired"); }
        }

        /// <summary>
        /// Herkunft der Daten
        /// </summary>
        public string INS_DataSource
        {
            // The data source as text.
            get { return this.GetPropertyValue<string>("INS_DataSource"); }
            set { this.SetPropertyValue<string>(value, "INS_DataSource"); }
        }

        /// <summary>
        /// Oberflächenzustand (Eigenschaft der Rohrinnenwand)
        /// </summary>
        public string INS_SurfaceCondition
        {
            // The surface condition as text.
            get { return this.GetPropertyValue<string>("INS_SurfaceCondition"); }
            set { this.SetPropertyValue<string>(value, "INS_SurfaceCondition"); }
        }

        /// <summary>
        /// Durchgehende Untersuchung anzustreben
        /// </summary>
        public string INS_RequiresAttention
        {
            // Typed as string, not bool, so callers must agree on the text values used.
            get { return this.GetPropertyValue<string>("INS_RequiresAttention"); }
            set { this.SetPropertyValue<string>(value, "INS_RequiresAttention"); }
        }

        /// <summary>
        /// Anzahl der Stutzenanschlüsse geprüft
        /// </summary>
        public Nullable<int> INS_JointsTested
        {
            // The number of joints tested as int?. Nothing relates it to the passed and failed
            // counts below.
            get { return this.GetPropertyValue<Nullable<int>>("INS_JointsTested"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_JointsTested"); }
        }

        /// <summary>
        /// Anzahl der Stutzenanschlüsse die bestanden haben
        /// </summary>
        public Nullable<int> INS_JointsPassed
        {
            // For example, 10 tested, 7 passed and 3 failed add up, but no accessor checks that
            // passed plus failed equals tested.
            get { return this.GetPropertyValue<Nullable<int>>("INS_JointsPassed"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_JointsPassed"); }
        }

        /// <summary>
        /// Anzahl der Stutzenanschlüsse die nicht bestanden haben
        /// </summary>
        public Nullable<int> INS_JointsFailed
        {
            // The failed count as int?. Null is distinct from 0, so an unset count is not the same
            // as no failures.
            get { return this.GetPropertyValue<Nullable<int>>("INS_JointsFailed"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_JointsFailed"); }
        }

        /// <summary>
        /// Gesamtvolumen in Gallonen, welches verwendet wurde, um den Untersuchungsabschnitt zu reinigen und/oder zu sanieren
        /// </summary>
        public Nullable<decimal> INS_TotalGallonsUsed
        {
            // A volume in gallons per the summary, stored as decimal. The unit is fixed by the
            // summary, not by INS_IsImperial.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_TotalGallonsUsed"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_TotalGallonsUsed"); }
        }

        /// <summary>
        /// Struktureller Zustand (handbezogen) am Untersuchungsabschnitt / Kanalisation
        /// </summary>
        public Nullable<decimal> INS_StructuralManualGrade
        {
            // The structural grade as decimal, set by hand.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_StructuralManualGrade"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_StructuralManualGrade"); }
        }

        /// <summary>
        /// Betrieblicher Zustand (handbezogen) am Untersuchungsabschnitt / Kanalisation
        /// </summary>
        public Nullable<decimal> INS_ServiceManualGrade
        {
            // The service grade as decimal, stored separately from the structural grade.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_ServiceManualGrade"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_ServiceManualGrade"); }
        }

        /// <summary>
        /// Fremdreferenz für die Verknüpfung mit anderen Datenbeständen
        /// </summary>
        public string INS_Foreign_REF
        {
            // A foreign reference as text, not a Guid, so it can hold keys from other data sets in
            // any format.
            get { return this.GetPropertyValue<string>("INS_Foreign_REF"); }
            set { this.SetPropertyValue<string>(value, "INS_Foreign_REF"); }
        }

        /// <summary>
        /// nicht leeren! 0=kein Export, 1=wird exportiert, 2= wird importiert
        /// </summary>
        public Nullable<int> INS_ImpExpCtrl
        {
            // The summary asks for 0, 1 or 2 and a non-empty value, but the int? type and this
            // setter accept null and any int. Keeping those values is up to the callers.
            get { return this.GetPropertyValue<Nullable<int>>("INS_ImpExpCtrl"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_ImpExpCtrl"); }
        }

        /// <summary>
        /// Sortierfeld für den Import von eigenen Datenbanken
        /// </summary>
        public Nullable<int> INS_SortOrder
        {
            // The sort order as int?. Null values have no defined position.
            get { return this.GetPropertyValue<Nullable<int>>("INS_SortOrder"); }
            set { this.SetPropertyValue<Nullable<int>>(value, "INS_SortOrder"); }
        }

        /// <summary>
        /// internes Feld für die Darstellung der Lageplansymbole
        /// </summary>
        public Nullable<decimal> INS_SysData
        {
            // An internal value as decimal, passed through unchanged.
            get { return this.GetPropertyValue<Nullable<decimal>>("INS_SysData"); }
            set { this.SetPropertyValue<Nullable<decimal>>(value, "INS_SysData"); }
        }

        /// <summary>
        /// A nullable DateTime with no summary. Null is a legal value, and any meaning of a
        /// non-null value is not defined in this class.
        /// </summary>
        public Nullable<System.DateTime> INS_Deleted
        {
            // The type argument is DateTime?, matching the declaration.
            get { return this.GetPropertyValue<Nullable<System.DateTime>>("INS_Deleted"); }
            set { this.SetPropertyValue<Nullable<System.DateTime>>(value, "INS_Deleted"); }
        }

        /// <summary>
        /// A nullable DateTime with no summary. It is written only when a caller sets it, since no
        /// accessor here updates it.
        /// </summary>
        public Nullable<System.DateTime> INS_TimeStamp
        {
            // The type argument is DateTime?, matching the declaration.
            get { return this.GetPropertyValue<Nullable<System.DateTime>>("INS_TimeStamp"); }
            set { this.SetPropertyValue<Nullable<System.DateTime>>(value, "INS_TimeStamp"); }
        }

        /// <summary>
        /// Feld zur Speicherung des speziellen Untersuchungsgerätetyps (beim Export des Formats "Standard 3.0 - RohrInspektion" notwendig)
        /// </summary>
        /// <remarks>e.g. INS_DVD</remarks>
        public string INS_OtherSource
        {
            // Per the summary, needed when exporting one format. It is stored as text, with no
            // check of its content.
            get { return this.GetPropertyValue<string>("INS_OtherSource"); }
            set { this.SetPropertyValue<string>(value, "INS_OtherSource"); }
        }

        /// <summary>
        /// Videoformat (z.B. WMV, MP4, AVI, MPG … etc.)
        /// </summary>
        public string INS_VideoFormat
        {
            // The video format as text, for example an extension name. It is not validated.
            get { return this.GetPropertyValue<string>("INS_VideoFormat"); }
            set { this.SetPropertyValue<string>(value, "INS_VideoFormat"); }
        }

        /// <summary>
        /// Informationsquelle für die Inspektion
        /// </summary>
        public string INS_InformationSource
        {
            // The information source as text.
            get { return this.GetPropertyValue<string>("INS_InformationSource"); }
            set { this.SetPropertyValue<string>(value, "INS_InformationSource"); }
        }

        /// <summary>
        /// Hat der bestehende Kanal einen Liner?
        /// </summary>
        public string INS_Lining
        {
            // The summary asks a yes-or-no question, but the type is string, so the answer is
            // stored as text.
            get { return this.GetPropertyValue<string>("INS_Lining"); }
            set { this.SetPropertyValue<string>(value, "INS_Lining"); }
        }
        
        /// <summary>
        /// Länge des Liners
        /// </summary>
        public string INS_LiningType
        {
            // The type is string, so any liner length is stored as text and needs parsing for
            // arithmetic.
            get { return this.GetPropertyValue<string>("INS_LiningType"); }
            set { this.SetPropertyValue<string>(value, "INS_LiningType"); }
        }

        /// <summary>
        /// Liner Material
        /// </summary>
        public string INS_LiningMaterial
        {
            // The liner material as text.
            get { return this.GetPropertyValue<string>("INS_LiningMaterial"); }
            set { this.SetPropertyValue<string>(value, "INS_LiningMaterial"); }
        }
        
        /// <summary>
        /// Selbsttragend
        /// </summary>
        public Nullable<bool> INS_LiningSelfSupporting
        {
            // A three-state bool?, where null means not stated.
            get { return this.GetPropertyValue<Nullable<bool>>("INS_LiningSelfSupporting"); }
            set { this.SetPropertyValue<Nullable<bool>>(value, "INS_LiningSelfSupporting"); }
        }

        /// <summary>
        /// Zustandsbytes
        /// </summary>
        public Nullable<long> INS_Condition
        {
            // Bit meanings for this value are not defined here. As with INS_Control, check for
            // null before masking.
            get { return this.GetPropertyValue<Nullable<long>>("INS_Condition"); }
            set { this.SetPropertyValue<Nullable<long>>(value, "INS_Condition"); }
        }

        /// <summary>
        /// Version mit der, die Datensätze (WCDaten und insbesondere WCDefect) zuletzt gespeichert wurden
        /// </summary>
        public string INS_ValvaRiaVersion
        {
            // INS_ValvaRiaVersion is free text. Comparing versions needs parsing and should not
            // rely on string order.
            get { return this.GetPropertyValue<string>("INS_ValvaRiaVersion"); }
            // The setter stores the text exactly as given, with no trimming or normalising.
            set { this.SetPropertyValue<string>(value, "INS_ValvaRiaVersion"); }
        }

        /// <summary>
        /// A string property with no summary, following the same get and set pattern as the others.
        /// </summary>
        public string INS_TextGenerator
        {
            // The key literal matches the property name, as it does for every accessor in this
            // class.
            get { return this.GetPropertyValue<string>("INS_TextGenerator"); }
            set { this.SetPropertyValue<string>(value, "INS_TextGenerator"); }
        }
        #endregion
    }
}
