/*
 * Checks records against validation rules read from XML and reports each rule that fails to the
 * Scope it belongs to. A rule holds conditions that must all pass before its checks run, and
 * checks that its check operator combines into one pass or fail result. Proceed takes the current
 * record as an object array, with optional previous and next records and first/last flags, and
 * every field reads its value by the column index the Scope gave it while the rules were built.
 * Each condition and check is a CheckField that parses its XML value text into a typed comparison
 * value at evaluation time, using the type of the tested value, and can carry OR alternatives
 * merged from repeated elements. BITON checks resolve flag names through one static table shared
 * by all rules, and rule variables are read from the Scope, recalculated and written back after
 * the checks.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataValidator.WCBased
{
    /// <summary>
    /// Only the XML constructor fills conditions, checks and rule variables. A rule built with the
    /// parameter constructor has none of them, so Proceed has nothing to evaluate for it beyond
    /// applying the check operator to an empty list.
    /// </summary>
    public class Rule
    {
        static System.Data.DataTable m_TblCompute = new System.Data.DataTable();

        /// <summary>
        /// Maps keys of the form FIELD.~NAME, all upper case, to the bit numbers that CheckField
        /// passes to CoreLib.BitTest for BITON checks. The table is shared by every rule and is
        /// filled by the static constructor.
        /// </summary>
        private static Dictionary<string, int> m_bitFlagConstants = new Dictionary<string, int>();

        /// <summary>
        /// Conditions in document order. All of them must pass on a record before the checks run,
        /// and a repeated condition with the same field and compare can be merged into OR
        /// alternatives of the first one.
        /// </summary>
        private List<CheckField> m_ConditionFields = new List<CheckField>();
        /// <summary>
        /// Checks are evaluated by Proceed only after the conditions pass, and m_checkOperator
        /// combines their results.
        /// </summary>
        private List<CheckField> m_CheckFields = new List<CheckField>();
        private Scope m_Scope;
        private int m_Id = -1;
        private string m_Description = "";
        private string m_FailureText = "";
        private string m_validatePropertyName = "";
        private bool m_IsFailureError = true;
        /// <summary>
        /// Set in the XML constructor only, by a condition element that names neither a field nor a
        /// datarecord.
        /// </summary>
        private string m_Record = "current";
        /// <summary>
        /// Variable definitions that Proceed recalculates, in document order, for every record
        /// whose conditions pass, with each result stored back into the Scope.
        /// </summary>
        private List<Scope.Variable> m_ruleVariables = new List<Scope.Variable>();
        /// <summary>
        /// Stays Unknown unless the XML says or/and. With OR, one passing check clears the rule;
        /// with AND or Unknown, every evaluated check must pass.
        /// </summary>
        private RuleRelationOperator m_checkOperator;
        /// <summary>
        /// Proceed always treats conditions as all-must-pass. This value only decides, in the XML
        /// constructor, whether repeated conditions merge into OR alternatives (Unknown) or stay
        /// separate entries.
        /// </summary>
        private RuleRelationOperator m_conditionOperator;

        /// <summary>
        /// Every key must be unique, because Dictionary.Add throws on a duplicate. An exception
        /// thrown here surfaces as a TypeInitializationException and leaves the Rule type unusable.
        /// </summary>
        static Rule()
        {
            if (m_bitFlagConstants.Count>0)
            {
                // wenn schon befüllt nichts weiter machen
                return;
            }

        // Keys use the form GetBitFlagNumber builds: the field name, a dot, then the flag name
        // with its leading tilde, all upper-cased. Lookups therefore match whatever case the XML
        // uses.
        m_bitFlagConstants.Add("PRJ_CONTROL.~GROUP", 1);

        m_bitFlagConstants.Add("JOB_CONDITION.~CLEAN", 1);
        m_bitFlagConstants.Add("JOB_CONDITION.~FLUSH", 2);
        m_bitFlagConstants.Add("JOB_CONDITION.~SUCTION", 3);
        m_bitFlagConstants.Add("JOB_CONDITION.~REHAB", 4);
        m_bitFlagConstants.Add("JOB_CONDITION.~VERIFY", 5);
        m_bitFlagConstants.Add("JOB_CONDITION.~COMPLETE", 6);

        m_bitFlagConstants.Add("JOB_INVOICE.~ISSUBSCRIPTION", 1);
        m_bitFlagConstants.Add("JOB_INVOICE.~FIXATION", 2);
        m_bitFlagConstants.Add("JOB_INVOICE.~SEPARATEINVOICE", 3);

        m_bitFlagConstants.Add("JV_CONTROL.~KATE_EDS", 1);
        m_bitFlagConstants.Add("JV_CONTROL.~SHORTLINER", 2);
        m_bitFlagConstants.Add("JV_CONTROL.~SATROBO", 3);
        m_bitFlagConstants.Add("JV_CONTROL.~QUICKLOCK", 4);
        m_bitFlagConstants.Add("JV_CONTROL.~ATMOSPHERE", 5);
        m_bitFlagConstants.Add("JV_CONTROL.~DRAINAGE", 6);
        m_bitFlagConstants.Add("JV_CONTROL.~CLEANINGBEFORE", 7);
        m_bitFlagConstants.Add("JV_CONTROL.~CLEANINGAFTER", 8);
        m_bitFlagConstants.Add("JV_CONTROL.~GWENTRY", 9);
        m_bitFlagConstants.Add("JV_CONTROL.~TVINSPECTION", 10);
        m_bitFlagConstants.Add("JV_CONTROL.~CALIBARATION", 11);
        m_bitFlagConstants.Add("JV_CONTROL.~WASTEWATERLIBERTY", 12);
        m_bitFlagConstants.Add("JV_CONTROL.~DOMILLCUT", 13);
        m_bitFlagConstants.Add("JV_CONTROL.~PRESEALING", 14);
        m_bitFlagConstants.Add("JV_CONTROL.~TVACCEPTANCE", 15);
        m_bitFlagConstants.Add("JV_CONTROL.~DOLEAKTEST", 16);
        m_bitFlagConstants.Add("JV_CONTROL.~PUTBACKPROBE", 17);

        m_bitFlagConstants.Add("POS_CONTROL.~PICTURE1", 1);
        m_bitFlagConstants.Add("POS_CONTROL.~PICTURE2", 2);
        m_bitFlagConstants.Add("POS_CONTROL.~CLIP", 3);
        m_bitFlagConstants.Add("POS_CONTROL.~CLIP2", 4);
        m_bitFlagConstants.Add("POS_CONTROL.~CLIP3", 5);
        // free bit 6
        // free bit 7
        m_bitFlagConstants.Add("POS_CONTROL.~PICTURE3", 8);
        m_bitFlagConstants.Add("POS_CONTROL.~PICTURE4", 9);
        m_bitFlagConstants.Add("POS_CONTROL.~PICTURE5", 10);
        m_bitFlagConstants.Add("POS_CONTROL.~PICTURE6", 11);
        m_bitFlagConstants.Add("POS_CONTROL.~INSTALLPROTOCOL", 12);
        m_bitFlagConstants.Add("POS_CONTROL.~TYPE", 13);
        m_bitFlagConstants.Add("POS_CONTROL.~ISFROMMASSPLANNING", 14);
        m_bitFlagConstants.Add("POS_CONTROL.~HASPROTOCOLS", 15);


        m_bitFlagConstants.Add("COST_CONTROL.~DOMILLCUT", 1);
        m_bitFlagConstants.Add("COST_CONTROL.~GWENTRY", 2);
        m_bitFlagConstants.Add("COST_CONTROL.~PACKINGOK", 3);
        m_bitFlagConstants.Add("COST_CONTROL.~PREPARESOIL", 4);
        m_bitFlagConstants.Add("COST_CONTROL.~MANUFACTURERRESIN", 5);
        m_bitFlagConstants.Add("COST_CONTROL.~DOUVCHECK", 6);
        m_bitFlagConstants.Add("COST_CONTROL.~CALIBRATION", 7);
        m_bitFlagConstants.Add("COST_CONTROL.~DISPOSECONDENSATE", 8);
        m_bitFlagConstants.Add("COST_CONTROL.~VISUALINSPECTION", 9);
        m_bitFlagConstants.Add("COST_CONTROL.~FIXPOINTS", 10);
        m_bitFlagConstants.Add("COST_CONTROL.~PACKAGEINTACT", 11);
        m_bitFlagConstants.Add("COST_CONTROL.~REPAIRDEFECTS", 12);
        m_bitFlagConstants.Add("COST_CONTROL.~REPAIRCORROSION", 13);
        m_bitFlagConstants.Add("COST_CONTROL.~WATERSATURATION", 14);
        m_bitFlagConstants.Add("COST_CONTROL.~BONDINGBRIDGE", 15);
        m_bitFlagConstants.Add("COST_CONTROL.~LIGHTBACKGND", 16);
        m_bitFlagConstants.Add("COST_CONTROL.~DOAFTERCARE", 17);
        m_bitFlagConstants.Add("COST_CONTROL.~TENSILESTRENGTH", 18);
        m_bitFlagConstants.Add("COST_CONTROL.~DOGRINDING", 19);

        // The JR_CONTROL entries repeat the JV_CONTROL names and numbers under their own prefix,
        // because a lookup key always includes the field name.
        m_bitFlagConstants.Add("JR_CONTROL.~KATE_EDS", 1);
        m_bitFlagConstants.Add("JR_CONTROL.~SHORTLINER", 2);
        m_bitFlagConstants.Add("JR_CONTROL.~SATROBO", 3);
        m_bitFlagConstants.Add("JR_CONTROL.~QUICKLOCK", 4);
        m_bitFlagConstants.Add("JR_CONTROL.~ATMOSPHERE", 5);
        m_bitFlagConstants.Add("JR_CONTROL.~DRAINAGE", 6);
        m_bitFlagConstants.Add("JR_CONTROL.~CLEANINGBEFORE", 7);
        m_bitFlagConstants.Add("JR_CONTROL.~CLEANINGAFTER", 8);
        m_bitFlagConstants.Add("JR_CONTROL.~GWENTRY", 9);
        m_bitFlagConstants.Add("JR_CONTROL.~TVINSPECTION", 10);
        m_bitFlagConstants.Add("JR_CONTROL.~CALIBARATION", 11);
        m_bitFlagConstants.Add("JR_CONTROL.~WASTEWATERLIBERTY", 12);
        m_bitFlagConstants.Add("JR_CONTROL.~DOMILLCUT", 13);
        m_bitFlagConstants.Add("JR_CONTROL.~PRESEALING", 14);
        m_bitFlagConstants.Add("JR_CONTROL.~TVACCEPTANCE", 15);
        m_bitFlagConstants.Add("JR_CONTROL.~DOLEAKTEST", 16);
        m_bitFlagConstants.Add("JR_CONTROL.~PUTBACKPROBE", 17);

        m_bitFlagConstants.Add("OBJ_CONTROL.~HASSCANS", 1);
        m_bitFlagConstants.Add("OBJ_CONTROL.~HASVIDEO", 2);
        m_bitFlagConstants.Add("OBJ_CONTROL.~HASMEASUREMENT", 3);
        m_bitFlagConstants.Add("OBJ_CONTROL.~HASSAT", 4);
        m_bitFlagConstants.Add("OBJ_CONTROL.~HASMHPROTOCOL", 5);
        m_bitFlagConstants.Add("OBJ_CONTROL.~HASCOMBINEDORABANDONED", 6);
        m_bitFlagConstants.Add("OBJ_CONTROL.~HASMULTIINSPECTIONS", 7);
        m_bitFlagConstants.Add("OBJ_CONTROL.~TOBEINSPECTED", 8);

        m_bitFlagConstants.Add("INS_CONTROL.~ABANDONED", 1);
        m_bitFlagConstants.Add("INS_CONTROL.~COMPLETED", 2);
        m_bitFlagConstants.Add("INS_CONTROL.~COMBINED", 3);
        m_bitFlagConstants.Add("INS_CONTROL.~UNKNOWNLENGTH", 4);
        m_bitFlagConstants.Add("INS_CONTROL.~CCTV", 5);
        m_bitFlagConstants.Add("INS_CONTROL.~LASER", 6);
        m_bitFlagConstants.Add("INS_CONTROL.~SONAR", 7);
        m_bitFlagConstants.Add("INS_CONTROL.~SIDEWALL", 8);
        m_bitFlagConstants.Add("INS_CONTROL.~ZOOM", 9);
        m_bitFlagConstants.Add("INS_CONTROL.~OTHER", 10);
        m_bitFlagConstants.Add("INS_CONTROL.~OLD", 11);
        m_bitFlagConstants.Add("INS_CONTROL.~STARTED", 12);

        m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE1", 1);
        m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE2", 2);
        m_bitFlagConstants.Add("OBS_CONTROL.~CLIP", 3);
        m_bitFlagConstants.Add("OBS_CONTROL.~OPENCONTDEFECT", 4);
        m_bitFlagConstants.Add("OBS_CONTROL.~SCAN", 5);
        m_bitFlagConstants.Add("OBS_CONTROL.~LASERSCAN", 6);
        m_bitFlagConstants.Add("OBS_CONTROL.~ELECTROSCAN", 7);
        m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE3", 8);
        m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE4", 9);
        m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE5", 10);
        m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE6", 11);
        m_bitFlagConstants.Add("OBS_CONTROL.~SONARSCAN", 12);
        m_bitFlagConstants.Add("OBS_CONTROL.~CLIP2", 13);
        m_bitFlagConstants.Add("OBS_CONTROL.~CLIP3", 14);

        m_bitFlagConstants.Add("MES_CONTROL.~INITIALIZED", 1);
        m_bitFlagConstants.Add("MES_CONTROL.~EXECUTED", 2);
        m_bitFlagConstants.Add("MES_CONTROL.~CANCELLED", 3);

        m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPEASPHALT", 1);
        m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPECPAVEMENT", 2);
        m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPECCOLLAR", 3);
        m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPEGRASSDIRT", 4);
        m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPEGRAVEL", 5);
        m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPEOTHER", 6);

        m_bitFlagConstants.Add("NOP_CONDITION.~CONDITION", 1);
        m_bitFlagConstants.Add("NOP_CONDITION.~HASCONE", 2);
        m_bitFlagConstants.Add("NOP_CONDITION.~HASPLATE", 3);
        m_bitFlagConstants.Add("NOP_CONDITION.~HASLANDING", 4);
        m_bitFlagConstants.Add("NOP_CONDITION.~HASMUDFLAP", 5);
        m_bitFlagConstants.Add("NOP_CONDITION.~SCREWED", 6);

        // free 2^7    128
        // free 2^8    256

        m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPESOLID", 9);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEVENTED", 10);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEGASKETED", 11);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEBOLTED", 12);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEINNERCOVER", 13);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPELOCKING", 14);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEHATCHSINGLE", 15);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEHATCHDOUBLE", 16);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPELAMPHOLE", 17);

        m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONSOUND", 18);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONCRACKED", 19);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONBROKEN", 20);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONCORRODED", 21);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONBOLTSMISSING", 22);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONMISSING", 23);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONRESTRAINTMISSING", 24);
        m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONRESTRAINTDEFECTIVE", 25);

        m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONSOUND", 26);
        m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONPOORLYFITTING", 27);
        m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONCRACKED", 28);
        m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONLEAKING", 29);
        m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONINSERTFELL", 30);
        m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONCORRODED", 31);
        m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONSOUND", 32);
        m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONCRACKED", 33);
        m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONBROKEN", 34);
        m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONCORRODED", 35);
        m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONLEAKING", 36);
        m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONPOORINSTALL", 37);
        m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONSOUND", 38);
        m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONCRACKED", 39);
        m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONBROKEN", 40);
        m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONMISSING", 41);
        m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONCORRODED", 42);
        m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONCOATED", 43);
        m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONSOUND", 44);
        m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONCRACKED", 45);
        m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONLOOSE", 46);
        m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONOFFSET", 47);
        m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONMISSING", 48);

        m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEREMOVABLECENTER", 49);

        }

        /// <summary>
        /// Turns one BITON value word into a bit number, trying three ways in order. A word of at
        /// most two characters that parses as an integer is used directly, so "7" gives 7.
        /// Otherwise the upper-cased key field.value is looked up, so field "pos_control" with
        /// "~clip" gives POS_CONTROL.~CLIP and 3. A longer plain number such as "123" misses the
        /// table and is parsed last.
        /// </summary>
        private static int GetBitFlagNumber(string field, string value)
        {
            int x = 0;

            // max 2 zeichen sind Zahl zulaessig
            if (value.Length < 3 && int.TryParse(value, out x))
            {
                return x;
            }

            string valueField = string.Format("{0}.{1}", field, value).ToUpperInvariant();

            if (m_bitFlagConstants.TryGetValue(valueField, out x))
            {
                return x;
            }

            if (int.TryParse(value, out x))
            {
                return x;
            }

            // A word that resolves in none of the three ways yields 0, and that 0 is passed to
            // BitTest like any other bit number.
            return 0;
        }

        /// <summary>
        /// m_checkOperator stays Unknown and the lists stay empty here. Proceed therefore never
        /// adds a failure for a rule built this way, and a null validated property name becomes the
        /// empty string.
        /// </summary>
        public Rule(Scope scope, int ruleId, string description, string failureText, bool isFailureError, string validatedPropertyName = null)
        {
            m_Scope = scope;
            m_Id = ruleId;
            m_Description = description;
            m_FailureText = failureText;
            m_IsFailureError = isFailureError;
            m_validatePropertyName = validatedPropertyName ?? string.Empty;
        }

        /// <summary>
        /// This builds a rule from its XML element. An attribute that is missing reads as "", so an
        /// unknown or missing operator leaves Unknown, which makes repeated fields with the same
        /// compare merge into OR alternatives. The "id" attribute must be a valid integer, otherwise XmlConvert throws.
        /// </summary>
        public Rule(Scope scope, XmlElement ele)
        {
            this.IsDeactivated = false;
            m_Scope = scope;
            m_Id = System.Xml.XmlConvert.ToInt32(ele.GetAttribute("id"));
            m_Description = ele.GetAttribute("description");

            // Matching is trimmed and case-insensitive, so " OR " and "Or" both select OR.
            string checkOp = ele.GetAttribute("checkoperator")?.Trim().ToLowerInvariant();

            switch (checkOp)
            {
                case "or":
                    m_checkOperator = RuleRelationOperator.OR;
                    break;
                case "and":
                    m_checkOperator = RuleRelationOperator.AND;
                    break;
            }

            string condOp = ele.GetAttribute("conditionoperator")?.Trim().ToLowerInvariant();

            switch (condOp)
            {
                case "or":
                    m_conditionOperator = RuleRelationOperator.OR;
                    break;
                case "and":
                    m_conditionOperator = RuleRelationOperator.AND;
                    break;
            }

            // GetElementsByTagName searches all descendants, so the first fail element anywhere
            // below the rule supplies the text and the level. A level other than ERROR, in any
            // case, sets IsFailureError to false. Without a fail element the text stays empty and
            // IsFailureError keeps its initial true.
            System.Xml.XmlNodeList failures = ele.GetElementsByTagName("fail");
            if (failures.Count > 0)
            {
                m_FailureText = failures[0].InnerText;
                m_IsFailureError = ((XmlElement)failures[0]).GetAttribute("level").ToUpperInvariant().Trim() == "ERROR";
            }

            // The document order of the conditions is the order in which Proceed evaluates them,
            // stopping at the first one that fails.
            XmlNodeList conditionList = ele.GetElementsByTagName("condition");

            foreach (XmlElement eleCondition in conditionList)
            {
                // An element with neither field nor datarecord only carries a rule-level setting:
                // a non-empty record attribute sets m_Record, and no CheckField is created for it.
                if (eleCondition.GetAttribute("field") == "" && eleCondition.GetAttribute("datarecord") == "")
                {
                    string rec = eleCondition.GetAttribute("record");

                    if (rec != "")
                    {
                        m_Record = rec;
                    }
                    continue;
                }

                // The CheckField is built before the merge test, so its constructor's Scope
                // lookups run even when its value is then folded into an earlier condition.
                CheckField cF = new CheckField(this, eleCondition);
                // Merging needs an exact, case-sensitive match of the field name and a match of
                // the upper-cased compare text. For example, two elements with field="Type",
                // compare="EQUALS" and values A and B become one condition that passes on A or B,
                // but only while the condition operator is Unknown.
                CheckField nR = m_ConditionFields.Where(item => (item.Field == cF.Field) && (item.Compare == cF.Compare)).FirstOrDefault();

                if (nR == null || m_conditionOperator != RuleRelationOperator.Unknown)
                {
                    m_ConditionFields.Add(cF);
                    continue;
                }

                // Only the value text is carried over. The alternative is a copy of the first
                // condition, so attributes of the later element such as negate, record or convert
                // are not used.
                nR.AddOrValue(cF.ValueText);
            }

            // Variable definitions are gathered from anywhere below the rule element, and their
            // document order is the order in which Proceed recalculates them.
            System.Xml.XmlNodeList variables = ele.GetElementsByTagName("variable");

            if (variables.Count > 0)
            {
                foreach (XmlElement definition in variables)
                {
                    m_ruleVariables.Add(new Scope.Variable(m_Scope, definition));
                }
            }

            // Collects each distinct check field name once. Names are compared case-insensitively
            // but kept in the spelling of their first occurrence.
            List<string> testFields = new List<string>();

            XmlNodeList checkList = ele.GetElementsByTagName("check");

            foreach (XmlElement eleCheck in checkList)
            {
                CheckField cF = new CheckField(this, eleCheck);
                // XML Container setting field to $codesequence does not work - may have issues beforehand - workaround to tell CheckFields
                // to handle it differently:
                cF.IsCodeSequenceProperty = cF.Field?.ToUpper() == "$CODESEQUENCE";

                // The same merge rule as for conditions applies, with m_checkOperator deciding
                // whether merging happens.
                CheckField nR = m_CheckFields.Where(item => (item.Field == cF.Field) && (item.Compare == cF.Compare)).FirstOrDefault();

                // With no checkoperator, repeated checks on a field and compare become OR
                // alternatives of the first check, as for conditions.
                if (nR == null || m_checkOperator != RuleRelationOperator.Unknown)
                {
                    m_CheckFields.Add(cF);
                }
                else
                {
                    nR.AddOrValue(cF.ValueText);
                }

                if (testFields.Where(t => t.ToUpperInvariant() == cF.Field.ToUpperInvariant()).Count()==0)
                {
                    testFields.Add(cF.Field);
                }
            }

            // For checks on "Depth", "depth" and "Width" this gives "Depth,Width". The value
            // replaces anything stored before.
            this.ValidatePropertyName = string.Join(",", testFields);
        }

        public int Id { get { return m_Id; } }

        public string Description { get { return m_Description; } }
        /// <summary>
        /// Evaluates this rule on one record. values is the current record, valuesPrev and
        /// valuesNext are its neighbours or null, and isFirst/isLast mark its position; every array
        /// is indexed by CheckField.FieldId and ValueFieldId. Only when all conditions pass are the
        /// checks evaluated, a failure possibly added to the Scope and the rule variables
        /// recalculated.
        /// </summary>
        public void Proceed(object[] values, bool isFirst = false, bool isLast = false, object[] valuesNext = null, object[] valuesPrev = null)
        {
            object val = null;
            // Stays true only while every condition passes. With no conditions at all the checks
            // always run.
            bool mustAddFailure = true;
            object[] useValues = null;
            bool checkInvalid = false;

            // Conditions are the same
            foreach (CheckField cF in m_ConditionFields)
            {
                useValues = null;

                // Conditions pick their record strictly. An unknown record name, a missing
                // neighbour, or first/last on a record that is not first/last leaves useValues
                // null, and the rule then skips this record.
                switch (cF.Record)
                {
                    case "current":
                        useValues = values;
                        break;
                    case "next":
                        useValues = valuesNext;
                        break;
                    case "prev":
                        useValues = valuesPrev;
                        break;
                    case "first":
                        if (isFirst)
                        {
                            useValues = values;
                        }
                        break;
                    case "last":
                        if (isLast)
                        {
                            useValues = values;
                        }
                        break;
                }

                // A valuefield takes the comparison value from another column of the same chosen
                // record, replacing the literal value text for this evaluation.
                if (useValues != null && cF.ValueFieldId >= 0)
                {
                    cF.SetValueToTest(useValues[cF.ValueFieldId]);
                }

                if (useValues != null)
                {
                    // A negative FieldId marks a field that is a Scope variable, so its value
                    // comes from the Scope instead of the record.
                    if (cF.FieldId < 0)
                    {
                        val = m_Scope.GetVariableValue(cF.Field);
                    }
                    else
                    {
                        val = useValues[cF.FieldId];
                    }

                    // A passing condition moves on to the next one. The first condition that fails
                    // ends the loop, and the rule then does nothing more for this record.
                    if (cF.Evaluate(val))
                    {
                        continue;
                    }

                    mustAddFailure = false;
                    break;
                }
                else
                {
                    mustAddFailure = false;
                    break;
                }
            }

            if (mustAddFailure)
            {
                // With OR the rule starts as failed and the first passing check clears it; with
                // AND or Unknown it starts as passed and the first failing check marks it failed.
                // With no checks, an OR rule therefore always fails once its conditions pass,
                // while the others never do.
                bool fail = m_checkOperator == RuleRelationOperator.OR;

                foreach (CheckField cF in m_CheckFields)
                {
                    checkInvalid = false;
                    useValues = null;

                    // Unlike conditions, checks never skip for lack of a record. An unknown or
                    // current name, a missing next or previous record, and first/last on other
                    // records all fall back to the current values below.
                    switch (cF.Record)
                    {
                        case "next":
                            useValues = valuesNext;
                            break;
                        case "prev":
                            useValues = valuesPrev;
                            break;
                        case "first":
                            if (isFirst)
                            {
                                useValues = values;
                            }
                            break;
                        case "last":
                            if (isLast)
                            {
                                useValues = values;
                            }
                            break;
                    }

                    if (useValues == null)
                    {
                        useValues = values;
                    }

                    // $prevvalue compares a field with the same field of the previous record, so a
                    // check on Depth compares this record's Depth with the previous Depth. With no
                    // previous record the check is skipped, neither passing nor failing.
                    if (cF.IsCheckPrevValue)
                    {
                        if (valuesPrev == null)
                            checkInvalid = true;
                        else
                            cF.SetValueToTest(valuesPrev[cF.FieldId]);
                    }
                    else if (cF.IsCheckNextValue)
                    {
                        if (valuesNext == null)
                            checkInvalid = true;
                        else
                            cF.SetValueToTest(valuesNext[cF.FieldId]);
                    }

                    // The valuefield is applied after the neighbour value, so when both are given,
                    // the valuefield's value from the chosen record is the one compared.
                    if (cF.ValueFieldId >= 0)
                    {
                        cF.SetValueToTest(useValues[cF.ValueFieldId]);
                    }

                    // A skipped check leaves fail unchanged. Under OR, a rule whose checks are all
                    // skipped therefore still fails.
                    if (checkInvalid == true)
                        continue;

                    if (cF.FieldId < 0)
                    {
                        val = m_Scope.GetVariableValue(cF.Field);
                    }
                    else
                    {
                        val = useValues[cF.FieldId];
                    }

                    bool isOK = cF.Evaluate(val);

                    // The loop stops as soon as the outcome is settled: under AND at the first
                    // failure, under OR at the first success. Later checks are not evaluated for
                    // this record.
                    if (m_checkOperator != RuleRelationOperator.OR && isOK == false)
                    {
                        fail = true;
                        break;
                    }
                    else if (m_checkOperator == RuleRelationOperator.OR && isOK == true)
                    {
                        fail = false;
                        break;
                    }
                }

                // The failure is recorded with the current record's values, even when the failing
                // check read a neighbouring record.
                if (fail == true)
                {
                    m_Scope.AddFailure(this, values);
                }

                // Variables are updated after the failure decision for every record whose
                // conditions pass, whether or not the rule failed.
                if (m_ruleVariables.Count > 0)
                {
                    foreach (Scope.Variable definition in m_ruleVariables)
                    {
                        // When the Scope already holds the variable, its value is loaded first so
                        // that Calculate continues from it. The result is written back, so later
                        // rules and later records see the new value.
                        if (m_Scope.IsVariable(definition.Name))
                        {
                            definition.CurrentValue = m_Scope.GetVariableValue(definition.Name);
                        }
                        definition.Calculate(values, false);
                        m_Scope.SetVariableValue(definition.Name, definition.CurrentValue);
                    }
                }
            }
        }

        public string FailureText { get { return m_FailureText; } }

        public bool IsFailureError { get { return m_IsFailureError; } }

        public bool IsDeactivated { get; set; }

        /// <summary>
        /// The XML constructor sets this to the comma-joined check field names.
        /// </summary>
        public string ValidatePropertyName { get => m_validatePropertyName; set => m_validatePropertyName = value; }

        /// <summary>
        /// Reports whether any check, not a condition, uses the given compare type on exactly this
        /// field name. The name match is case-sensitive, and merged OR alternatives need no
        /// separate search because they share their parent's field and compare type.
        /// </summary>
        public bool ContainsFieldAndTypeComparer(CompareTypes type, string fieldName)
        {
            int index = this.m_CheckFields.FindIndex(
                delegate (CheckField f)
                {
                    return f.CompareType == type && f.Field == fieldName;
                }
            );

            return (index != -1);
        }

        /// <summary>
        /// Unknown is the value both operators start with unless the XML says or/and, and it is
        /// what makes repeated fields merge into OR alternatives.
        /// </summary>
        private enum RuleRelationOperator
        {
            Unknown = 0,
            OR = 1,
            AND = 2,
        }

        /// <summary>
        /// Compares one record field against a value taken from XML, a Scope variable, another
        /// field or a neighbouring record. The constructor reads the attributes and registers the
        /// fields with the Scope. Evaluate converts the tested value, fills the comparison cache
        /// through SetValueFromValueText or SetValueToTest, applies the compare type, then
        /// negation, then the OR alternatives.
        /// </summary>
        public class CheckField
        {
            /// <summary>
            /// Once a caught exception sets this flag, every later Evaluate on this instance
            /// returns false immediately and reports nothing more.
            /// </summary>
            private bool m_evaluateExceptionRaisedAlready = false;
            private Rule m_Rule;
            public CompareTypes CompareType { get { return m_CompareType; } }

            private string m_Field = "";
            /// <summary>
            /// Column index from the Scope, or -1 when the field is a Scope variable. For a
            /// datarecord field the index is relative to that record's block; see FieldId.
            /// </summary>
            private int m_FieldId = -1;
            private string m_CompareText = "";
            /// <summary>
            /// The raw value attribute. For BITON, flag names in it are rewritten in place as
            /// numbers the first time it is used.
            /// </summary>
            private string m_ValueText = "";
            /// <summary>
            /// The upper-cased convert attribute, or null when it is absent. It selects the
            /// conversion in EvaluateConvertValue.
            /// </summary>
            private string m_convertTo = "";
            /// <summary>
            /// The parsed or supplied comparison value. While it is null, SetValueFromValueText
            /// parses m_ValueText again on the next evaluation.
            /// </summary>
            private object m_Value = null;
            /// <summary>
            /// The numeric comparison value. Every numeric type, integers included, is compared as
            /// a float.
            /// </summary>
            private float? m_ValueSingle = null;
            private DateTime? m_ValueDateTime = null;
            /// <summary>
            /// Type of the tested value, or of a value passed to SetValueToTest. It decides how
            /// m_ValueText is parsed.
            /// </summary>
            private Type m_ValueType = null;
            private Guid m_ValueGuid = Guid.Empty;
            private string m_ValueField = "";
            private int m_ValueFieldId = -1;
            /// <summary>
            /// True on the copies made by AddOrValue. It keeps them from walking the alternatives
            /// list they share with the original.
            /// </summary>
            private bool m_IsOrValue = false;
            private string m_projectSubFolder = "";

            private CompareTypes m_CompareType;
            private decimal m_RangeFrom;
            private decimal m_RangeTo;
            /// <summary>
            /// Zero lets any value in the range pass; otherwise the value must be a whole multiple
            /// of it.
            /// </summary>
            private decimal m_RangeSteps;
            /// <summary>
            /// Set when the from attribute names a Scope variable. The bound is then read from that
            /// variable on every Evaluate.
            /// </summary>
            private string m_RangeFromVariableName = null;
            private string m_RangeToVariableName = null;
            private bool m_Negate = false;

            /// <summary>
            /// Alternatives from repeated XML elements. They are tried with the unconverted value,
            /// and only when this field's own result is false.
            /// </summary>
            private List<CheckField> m_OrValues = new List<CheckField>();
            /// <summary>
            /// Words of the value text for IN/NOTIN, and for CONTAINS, ENDSWITH or BITON when the
            /// text holds a comma.
            /// </summary>
            private IEnumerable<string> m_InValues = new List<string>();
            /// <summary>
            /// Numeric form of the same list, used instead of m_InValues when the tested value has
            /// a numeric type.
            /// </summary>
            private List<float> m_InValuesSingle = new List<float>();
            private string m_Record = "current";

            /// <summary>
            /// The constructor always replaces this through the CaseSensitive setter, with one of
            /// the invariant-culture comparisons.
            /// </summary>
            private System.StringComparison m_stringComparison = System.StringComparison.CurrentCultureIgnoreCase;
            private bool m_CaseSensitive = false;

            private string m_DataRecordName = string.Empty;
            /// <summary>
            /// int.MinValue marks the data record's start index as not yet fetched from the Scope.
            /// </summary>
            private int m_DataRecordFieldStartIndex = int.MinValue;

            /// <summary>
            /// Reads one condition or check element. Field indexes are resolved here while the
            /// ruleset loads. The value itself is parsed later, on evaluation, because its type
            /// comes from the tested record value.
            /// </summary>
            public CheckField(Rule rule, XmlElement ele)
            {
                m_Rule = rule;
                m_DataRecordName = ele.GetAttribute("datarecord");

                if (string.IsNullOrEmpty(m_DataRecordName))
                {
                    m_DataRecordName = string.Empty;
                }

                m_Field = ele.GetAttribute("field");

                // A datarecord element without a field compares the data record's KeyConnect
                // field. If the Scope returns no such record, the field stays empty.
                if (m_DataRecordName != string.Empty && string.IsNullOrEmpty(m_Field))
                {
                    m_Field = m_Rule.m_Scope.GetDataRecord(m_DataRecordName)?.KeyConnect ?? m_Field;
                }

                m_convertTo = ele.GetAttribute("convert");

                if (string.IsNullOrEmpty(m_convertTo))
                {
                    m_convertTo = null;
                }
                else
                {
                    m_convertTo = m_convertTo.ToUpperInvariant().Trim();
                }

                // Fields that are Scope variables get no column, so FieldId stays -1 and Proceed
                // reads them from the Scope.
                if (!m_Rule.m_Scope.IsVariable(m_Field))
                {
                    m_FieldId = rule.m_Scope.GetOrCreateField(m_Field, m_DataRecordName);
                }

                m_ValueText = ele.GetAttribute("value");

                this.IsCheckPrevValue = false;
                this.IsCheckNextValue = false;

                // These markers are matched exactly and case-sensitively. Proceed then takes the
                // comparison value from the same field of the previous or next record.
                if (m_ValueText == "$prevvalue")
                {
                    this.IsCheckPrevValue = true;
                }

                if (m_ValueText == "$nextvalue")
                {
                    this.IsCheckNextValue = true;
                }

                // Only "true", in any case and with surrounding spaces ignored, negates the field.
                // Any other non-empty text turns negation off.
                if (ele.GetAttribute("negate") != "")
                {
                    m_Negate = ele.GetAttribute("negate").ToUpperInvariant().Trim() == "TRUE";
                }

                // The Scope's setting is the default, and a casesensitive attribute overrides it
                // for this field only.
                this.CaseSensitive = m_Rule.m_Scope.CaseSensitive;

                if (ele.GetAttribute("casesensitive") != "")
                {
                    this.CaseSensitive = ele.GetAttribute("casesensitive").ToUpperInvariant().Trim() == "TRUE";
                }

                // Upper-casing lets SetCompareType match the compare names in any case. Rule also
                // compares this upper-cased text when merging repeated elements.
                m_CompareText = ele.GetAttribute("compare").ToUpperInvariant();
                m_ValueField = ele.GetAttribute("valuefield");
                m_projectSubFolder = ele.GetAttribute("projectsubfolder");

                // The valuefield is resolved in the same data record as the field.
                if (m_ValueField != "")
                {
                    m_ValueFieldId = rule.m_Scope.GetOrCreateField(m_ValueField,m_DataRecordName);
                }

                string rec = ele.GetAttribute("record");

                if (rec != "")
                {
                    m_Record = rec;
                }

                // SetCompareType must run before the range setup below, because that setup
                // branches on the compare type.
                this.SetCompareType();

                string from = ele.GetAttribute("from");
                string to = ele.GetAttribute("to");

                // A from or to that names a Scope variable is kept by name. For RANGE the bound is
                // then read from the variable on each Evaluate instead of being parsed here.
                if (m_Rule.m_Scope.IsVariable(from))
                {
                    m_RangeFromVariableName = from;
                }

                if (m_Rule.m_Scope.IsVariable(to))
                {
                    m_RangeToVariableName = to;
                }

                // RANGE defaults to -1000000..1000000 when a bound is missing or not a number. For
                // example, from="1" to="5" steps="0.5" accepts 2.5 but rejects 2.3, since 2.3
                // leaves a remainder of 0.3.
                if (m_CompareType == CompareTypes.RANGE)
                {
                    m_RangeFrom = -1000000;
                    m_RangeTo = 1000000;

                    if (m_RangeFromVariableName == null)
                    {
                        this.m_RangeFrom = GetDecimalValue(from) ?? this.m_RangeFrom;
                    }

                    if (m_RangeToVariableName == null)
                    {
                        this.m_RangeTo = GetDecimalValue(to) ?? this.m_RangeTo;
                    }

                    // steps stays 0 when the attribute is missing or not a number, which turns the
                    // step test off.
                    this.m_RangeSteps = GetDecimalValue(ele.GetAttribute("steps")) ?? this.m_RangeSteps;
                    return;
                }

                // LEN bounds count characters, defaulting to 0..1000000. They are always parsed as
                // literals, so a variable name here falls back to the default.
                if (m_CompareType == CompareTypes.LEN)
                {
                    m_RangeFrom = 0;
                    m_RangeTo = 1000000;
                    this.m_RangeFrom = GetDecimalValue(from) ?? this.m_RangeFrom;
                    this.m_RangeTo = GetDecimalValue(to) ?? this.m_RangeTo;
                }
            }
            
            /// <summary>
            /// Maps the upper-cased compare text onto CompareTypes. Comparison operators are
            /// written as symbols, so compare="&gt;=" selects GRATEREQUALS. Text matching no case
            /// leaves m_CompareType unchanged.
            /// </summary>
            private void SetCompareType()
            {
                switch (m_CompareText)
                {
                    case "LEN":
                        {
                            // String.length entspricht gesetzem Wert
                            m_CompareType = CompareTypes.LEN;
                            break;
                        }
                    case "FILEEXISTS":
                        {
                            // prueft ob eine Datei im Verzeichnis des Projektes existiert
                            m_CompareType = CompareTypes.FILEEXISTS;
                            break;
                        }
                    case "NOTIN":
                        {
                            m_CompareType = CompareTypes.NOTIN;
                            break;
                        }
                    case "IN":
                        {
                            m_CompareType = CompareTypes.IN;
                            break;
                        }
                    case "RANGE":
                        {
                            // Wertebereich d.h. 1.1, 2.2, 3.3 usw
                            m_CompareType = CompareTypes.RANGE;
                            break;
                        }
                    case "STARTSWITH":
                        {
                            // startet mit "XYZ"
                            m_CompareType = CompareTypes.STARTSWITH;
                            break;
                        }
                    case "ENDSWITH":
                        {
                            // endet mit "XYZ"
                            m_CompareType = CompareTypes.ENDSWITH;
                            break;
                        }
                    case "CONTAINS":
                        {
                            // Enthaelt "XYZ"
                            m_CompareType = CompareTypes.CONTAINS;
                            break;
                        }
                    case "EMPTY":
                        {
                            // Inhalt ist leer - ist das gegenteil von NOTEMPTY
                            m_CompareType = CompareTypes.EMPTY;
                            break;
                        }
                    case "NOTEMPTY":
                        {
                            // Inhalt ist nicht leer
                            m_CompareType = CompareTypes.NOTEMPTY;
                            break;
                        }
                    case "EQUALS":
                        {
                            // Inhalt ist gleich
                            m_CompareType = CompareTypes.EQUALS;
                            break;
                        }
                    case "NOT":
                        {
                            // String.Compare sagt ungleich
                            m_CompareType = CompareTypes.NOT;
                            break;
                        }
                    case ">":
                        {
                            // laenge, wert groesser
                            m_CompareType = CompareTypes.GRATER;
                            break;
                        }
                    case ">=":
                        {
                            // laenge, wert groesser oder gleich
                            m_CompareType = CompareTypes.GRATEREQUALS;
                            break;
                        }
                    case "<":
                        {
                            // laenge, wert kleiner
                            m_CompareType = CompareTypes.LOWER;
                            break;
                        }
                    case "<=":
                        {
                            // laenge, wert kleiner oder gleich
                            m_CompareType = CompareTypes.LOWEREQUALS;
                            break;
                        }
                    case "BITON":
                        {
                            m_CompareType = CompareTypes.BITON;
                            break;
                        }
                }
            }

            /// <summary>
            /// Parses a bound or a tested value as a decimal. It returns null instead of throwing
            /// for null, DBNull, blank or unparseable input.
            /// </summary>
            public decimal? GetDecimalValue(object val)
            {
                if (val == null || val == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(val)))
                {
                    return null;
                }
                else
                {
                    decimal? value = null;

                    if (val.GetType() == typeof(string))
                    {
                        string numberSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        decimal testValue;

                        string testVal = string.Empty;
                        // The separator the current culture does not use is swapped for the one it
                        // does. With a comma culture "2.5" becomes "2,5", and with a dot culture
                        // "2,5" becomes "2.5", so both parse as 2.5.
                        if (numberSeparator.Equals(","))
                            testVal  = val.ToString().Replace(".", numberSeparator);
                        else
                            testVal = val.ToString().Replace(",", numberSeparator);

                        if (decimal.TryParse(testVal, out testValue))
                        {
                            value = testValue;
                        }
                    }
                    else
                    {
                        // Non-string input goes through Convert.ToDecimal, and a failed conversion
                        // is swallowed and yields null.
                        try
                        {
                            value = Convert.ToDecimal(val);
                        }
                        catch (Exception) { }
                    }

                    return value;
                }
            }

            /// <summary>
            /// Adds an alternative that is a shallow copy of this field with different value text,
            /// so it keeps the field, compare type, record, negation, conversion and case setting.
            /// The copy shares its list objects, m_OrValues included, with this field. Setting
            /// m_IsOrValue stops the copy from walking that shared list, and clearing m_Value makes
            /// it parse its own text.
            /// </summary>
            public void AddOrValue(string valueText)
            {
                CheckField cF = (CheckField)this.MemberwiseClone();
                cF.m_IsOrValue = true;
                cF.m_ValueText = valueText;
                cF.m_Value = null;
                m_OrValues.Add(cF);
            }

            /// <summary>
            /// Set by Rule for a check on $codesequence. SetValueFromValueText then takes
            /// m_ValueText as a plain string on every call.
            /// </summary>
            public bool IsCodeSequenceProperty { get; set; }

            public string Field { get { return m_Field; } }


            /// <summary>
            /// For a datarecord field the index is offset by the data record's
            /// ResultValueStartIndex, which is fetched from the Scope on first access and then
            /// cached. For example, a start index of 40 and a field index of 3 give 43.
            /// </summary>
            public int FieldId
            {
                get
                {
                    if (m_DataRecordName == string.Empty)
                    {
                        return m_FieldId;
                    }
                    else
                    {
                        if (m_DataRecordFieldStartIndex == int.MinValue)
                        {
                            this.m_DataRecordFieldStartIndex = this.m_Rule.m_Scope.GetDataRecord(m_DataRecordName).ResultValueStartIndex;
                        }

                        return m_DataRecordFieldStartIndex + this.m_FieldId;
                    }
                }
            }

            public string ValueField { get { return m_ValueField; } }

            public int ValueFieldId { get { return m_ValueFieldId; } }

            public string Compare { get { return m_CompareText; } }

            public string ValueText { get { return m_ValueText; } }

            public bool Negate { get { return m_Negate; } }

            /// <summary>
            /// Setting this also picks the StringComparison for STARTSWITH, ENDSWITH, EQUALS and
            /// NOT, and which Contains method CONTAINS uses. Both choices use the invariant
            /// culture.
            /// </summary>
            public bool CaseSensitive
            {
                get { return m_CaseSensitive; }
                set
                {
                    m_CaseSensitive = value;

                    if (m_CaseSensitive)
                    {
                        this.m_stringComparison = System.StringComparison.InvariantCulture;
                    }
                    else
                    {
                        this.m_stringComparison = System.StringComparison.InvariantCultureIgnoreCase;
                    }
                }
            }

            /// <summary>
            /// Konvertiert den erhaltenen Wert (Parameter val) gemäß dem in m_convertTo hinterlegten Typen von Konvertierungsregeln.
            /// Sind die Konvertierungsregel z.B. 'YearOf', dann wird aus einem 'DateTime' der Teil des Datums zurückgeliefert, der sich auf
            /// das Jahr bezieht als int zurückgegeben. Anschliessend kann dieser int gegen einen Regelwert geprüft werden. Bsp: findet eine
            /// Kanaluntersuchung im Jahre 2022 statt.
            /// </summary>
            /// <param name="originalValue"> Beinhaltet den Wert, der geprüft wird. </param>
            /// <returns></returns>
            private object EvaluateConvertValue(object originalValue)
            {
                // Without a convert attribute the value passes through unchanged, and an unknown
                // convert name does the same.
                if (this.m_convertTo == null)
                {
                    return originalValue;
                }

                switch (this.m_convertTo)
                {
                    case "YEAROF":
                        return Scope.Calculate_YearOf(originalValue);
                    case "MONTHOF":
                        return Scope.Calculate_MonthOf(originalValue);
                    case "DAYOF":
                        return Scope.Calculate_DayOf(originalValue);
                    case "DATEOF":
                        return Scope.Calculate_DateOf(originalValue);
                    case "TIMEOF":
                        return Scope.Calculate_TimeOf(originalValue);
                    case "HOUROF":
                        return Scope.Calculate_HourOf(originalValue);
                    case "MINUTEOF":
                        return Scope.Calculate_MinuteOf(originalValue);
                    case "NUMERICVALUEOF":
                        return Scope.Calculate_NumericValueOf(originalValue);
                    default:
                        return originalValue;
                }
            }

            /// <summary>
            /// Setzt die aktuellen Werfe des Regel-Wertebereichs: Wenn die in m_CompareType angegebene Regel Range vorgibt und
            /// in m_RangeFromVariableName oder ...ToVariableName Variablen angegeben wurden, dann müssen entsprechende Variablenwerte
            /// abgerufen werden, denn ihre Werte können sich nach dem Verarbeiten der vorherigen Regel geändert haben.
            /// </summary>
            private void SetCurrentRange()
            {
                if (m_CompareType == CompareTypes.RANGE)
                {
                    if (m_RangeFromVariableName != null)
                    {
                        // A null variable value converts to 0, and a non-numeric one throws.
                        // Because this call comes before Evaluate's try block, that exception
                        // leaves Evaluate uncaught.
                        m_RangeFrom = Convert.ToDecimal(m_Rule.m_Scope.GetVariableValue(m_RangeFromVariableName));
                    }

                    if (this.m_RangeToVariableName != null)
                    {
                        m_RangeTo = Convert.ToDecimal(this.m_Rule.m_Scope.GetVariableValue(m_RangeToVariableName));
                    }
                }
            }

            /// <summary>
            /// Returns whether val satisfies this field. The steps run in order: latch check, the
            /// shortcut for a variable without data, conversion, range refresh, the compare-type
            /// test, negation and OR alternatives. An exception during the test, negation or
            /// alternatives is reported once and makes every later call return false.
            /// </summary>
            public bool Evaluate(object val)
            {
                bool returnValue = false;

                if (this.m_evaluateExceptionRaisedAlready == true)
                {
                    return false;
                }

                // When the value text names a Scope variable that has no data yet, the field
                // passes without looking at val.
                if (this.m_Rule.m_Scope.IsVariableWithoutData(this.m_ValueText))
                {
                    return true;
                }

                // The unconverted value is kept for the OR alternatives, which apply their own
                // copy of the same conversion.
                object originalVal = val;
                // bei Konvertierungswerten den Wert erman leitend
                val = this.EvaluateConvertValue(val);

                // wenn Range anhand Werte angegeben wurde, dann Werte holen, ansonsten gewünschte Werte setzen
                this.SetCurrentRange();
                string stringValue;

                try
                {
                    switch (m_CompareType)
                    {
                        case CompareTypes.BITON:
                            {
                                // An empty value never has a bit set. Flag names in the value text
                                // are first turned into numbers: for field POS_CONTROL and value
                                // "~CLIP" the text becomes "3", and BitTest is asked about bit
                                // number 3 of the value.
                                if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                                {
                                    returnValue = false;
                                }
                                else
                                {
                                    SetValueFromValueText(val);
                                    Int64 bitValue = Convert.ToInt64(val);

                                    // A comma-separated list against a numeric field has been
                                    // split into floats, and the field passes when any listed bit
                                    // is set. Each float goes back through GetBitFlagNumber as
                                    // text, so 3 becomes "3" and stays 3.
                                    if (m_InValuesSingle != null && m_InValuesSingle.Count > 0)
                                    {
                                        returnValue = this.m_InValuesSingle.Any(t => CoreLib.BitTest(bitValue, Rule.GetBitFlagNumber(this.Field, Convert.ToString(t))));
                                    }
                                    else
                                    {
                                        returnValue = CoreLib.BitTest(bitValue, Rule.GetBitFlagNumber(this.Field, this.m_ValueText));
                                    }
                                }
                                break;
                            }
                        case CompareTypes.FILEEXISTS:
                            {
                                // A null value passes. Otherwise the result is returned directly,
                                // so negation and OR alternatives are not applied to it. The file
                                // name is the value's text, looked for under the project root
                                // folder and the projectsubfolder attribute.
                                if (val == null)
                                {
                                    returnValue = true;
                                }
                                else
                                {
                                    string rootFolder = this.m_Rule.m_Scope.Definition.CurrentProjectRootFolder;
                                    return global::DataValidator.ValidationEnvironment.StorageProvider.FileExists(rootFolder, this.m_projectSubFolder, val.ToString());
                                }
                                break;
                            }
                        case CompareTypes.LEN:
                            {
                                // Null converts to the empty string, which has length 0. With
                                // from="2" to="5", "abc" passes and "abcdef" fails, since both
                                // bounds are inclusive.
                                stringValue = Convert.ToString(val);

                                if (stringValue.Length >= this.m_RangeFrom && stringValue.Length <= this.m_RangeTo)
                                {
                                    returnValue = true;
                                }
                                else
                                {
                                    returnValue = false;
                                }
                                break;
                            }
                        case CompareTypes.IN:
                            {
                                // An empty value is never in the list. String lists use Contains,
                                // an exact case-sensitive match that ignores the CaseSensitive
                                // setting. Numeric lists compare floats, with each listed word
                                // parsed in the current culture.
                                if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                                {
                                    returnValue = false;
                                }
                                else
                                {
                                    SetValueFromValueText(val);

                                    if (m_InValuesSingle.Count > 0)
                                    {
                                        returnValue = this.m_InValuesSingle.Contains(Convert.ToSingle(val));
                                    }
                                    else
                                    {
                                        returnValue = this.m_InValues.Contains(Convert.ToString(val));
                                    }
                                }
                                break;
                            }
                        case CompareTypes.NOTIN:
                            {
                                // Works like IN, except that an empty value counts as not in the
                                // list and so passes.
                                if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                                {
                                    returnValue = true;
                                }
                                else
                                {
                                    SetValueFromValueText(val);

                                    if (m_InValuesSingle.Count > 0)
                                    {
                                        returnValue = !this.m_InValuesSingle.Contains(Convert.ToSingle(val));
                                    }
                                    else
                                    {
                                        returnValue = !this.m_InValues.Contains(Convert.ToString(val));
                                    }
                                }
                                break;
                            }
                        case CompareTypes.RANGE:
                            {
                                // A value that does not parse as a decimal fails. The range is
                                // inclusive at both ends, and the step test measures from zero,
                                // not from the lower bound.
                                decimal? testValue = this.GetDecimalValue(val);

                                if (testValue == null)
                                {
                                    returnValue = false;
                                    break;
                                }

                                decimal value = (decimal)testValue;

                                if (value >= this.m_RangeFrom && value <= this.m_RangeTo)
                                {
                                    if (this.m_RangeSteps == 0)
                                    {
                                        returnValue = true;
                                    }
                                    else
                                    {
                                        returnValue = decimal.Remainder(value, this.m_RangeSteps) == 0;
                                    }
                                }
                                break;
                            }
                        case CompareTypes.STARTSWITH:
                            {
                                // SetValueFromValueText never splits the text for STARTSWITH, so
                                // m_InValues stays empty here and a comma-separated value is
                                // tested as one prefix.
                                if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                                {
                                    returnValue = false;
                                }
                                else
                                {
                                    SetValueFromValueText(val);

                                    if (m_InValues != null && m_InValues.Count() > 0)
                                    {
                                        returnValue = this.m_InValues.Any(t => val.ToString().StartsWith(t, this.m_stringComparison));
                                    }
                                    else if (val.ToString().StartsWith(this.m_Value.ToString(), this.m_stringComparison))
                                    {
                                        returnValue = true;
                                    }
                                }
                                break;
                            }
                        case CompareTypes.CONTAINS:
                            {
                                // With a comma-separated value each word is a candidate, so value
                                // "AB,CD" passes for "xxCDyy". ContainsCaseLess is used only when
                                // the comparison ignores case; otherwise plain Contains is used.
                                if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                                {
                                    returnValue = false;
                                }
                                else
                                {
                                    SetValueFromValueText(val);

                                    if (this.m_InValues != null && m_InValues.Count() > 0)
                                    {
                                        if (this.m_stringComparison == System.StringComparison.InvariantCultureIgnoreCase)
                                        {
                                            returnValue = m_InValues.Any(t => val.ToString().ContainsCaseLess(t));
                                        }
                                        else
                                        {
                                            returnValue = m_InValues.Any(t => val.ToString().Contains(t));
                                        }
                                    }
                                    else
                                    {
                                        if (this.m_stringComparison == System.StringComparison.InvariantCultureIgnoreCase)
                                        {
                                            returnValue = val.ToString().ContainsCaseLess(this.m_Value.ToString());
                                        }
                                        else
                                        {
                                            returnValue = val.ToString().Contains(this.m_Value.ToString());
                                        }
                                    }
                                }
                                break;
                            }
                        case CompareTypes.ENDSWITH:
                            {
                                // Works like STARTSWITH, except that a comma-separated value is
                                // split, so any one listed suffix is enough.
                                if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                                {
                                    returnValue = false;
                                }
                                else
                                {
                                    SetValueFromValueText(val);

                                    if (m_InValues != null && m_InValues.Count() > 0)
                                    {
                                        returnValue = this.m_InValues.Any(t => val.ToString().EndsWith(t, this.m_stringComparison));
                                    }
                                    else if (val.ToString().EndsWith(this.m_Value.ToString(), this.m_stringComparison))
                                    {
                                        returnValue = true;
                                    }
                                }
                                break;
                            }
                        case CompareTypes.EMPTY:
                            {
                                // Null, DBNull and the empty string count as empty; whitespace
                                // does not.
                                if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                                {
                                    returnValue = true;
                                }
                                break;
                            }
                        case CompareTypes.NOTEMPTY:
                            {
                                if (val != null && val != DBNull.Value && Convert.ToString(val) != "")
                                {
                                    returnValue = true;
                                }
                                break;
                            }
                        case CompareTypes.EQUALS:
                            {
                                // A null or DBNull value never equals anything, not even an empty
                                // value text.
                                if (val == null || val == DBNull.Value)
                                {
                                    returnValue = false;
                                }
                                else
                                {
                                    this.SetValueFromValueText(val);

                                    // When no comparison value could be set, for instance because
                                    // a variable holds null, the check passes.
                                    if (this.m_Value == null)
                                    {
                                        returnValue = true;
                                    }
                                    else if (this.m_ValueType == typeof(string))
                                    {
                                        returnValue = val.ToString().Equals(this.m_Value.ToString(), this.m_stringComparison);
                                    }
                                    else if (this.m_ValueType == typeof(bool))
                                    {
                                        // Booleans compare as text, so "True" and "true" match
                                        // when case is ignored.
                                        returnValue = val.ToString().Equals(this.m_Value.ToString(), this.m_stringComparison);
                                    }
                                    else if (this.m_ValueType == typeof(System.Int16) && this.m_Value is bool)
                                    {
                                        bool isChecked = Convert.ToBoolean(val);
                                        returnValue = isChecked.Equals(this.m_Value);
                                    }
                                    else if (this.m_ValueSingle != null)
                                    {
                                        // Numbers compare as floats, so values that differ only
                                        // beyond float precision, such as 16777217 and 16777216,
                                        // count as equal.
                                        if (Convert.ToSingle(val) == this.m_ValueSingle)
                                        {
                                            returnValue = true;
                                        }
                                    }
                                    else if (this.m_ValueDateTime != null)
                                    {
                                        if (Convert.ToDateTime(val) == this.m_ValueDateTime)
                                        {
                                            returnValue = true;
                                        }
                                    }
                                    else if (this.m_ValueGuid != Guid.Empty && Guid.Parse(Convert.ToString(val)) == this.m_ValueGuid)
                                    {
                                        returnValue = true;
                                    }
                                }
                                break;
                            }
                        case CompareTypes.NOT:
                            {
                                // Numbers and dates use their cached typed values. A string-typed
                                // comparison value goes through Convert.ToString, so a null one
                                // counts as empty text.
                                this.SetValueFromValueText(val);

                                if (this.m_ValueType == typeof(string))
                                {
                                    returnValue = !val.ToString().Equals(Convert.ToString(this.m_Value), this.m_stringComparison);
                                }
                                else if (this.m_ValueSingle != null)
                                {
                                    if (Convert.ToSingle(val) != this.m_ValueSingle)
                                    {
                                        returnValue = true;
                                    }
                                }
                                else if (this.m_ValueDateTime != null)
                                {
                                    if (Convert.ToDateTime(val) != this.m_ValueDateTime)
                                    {
                                        returnValue = true;
                                    }
                                }
                                else if (this.m_ValueGuid != Guid.Empty && Guid.Parse(Convert.ToString(val)) != this.m_ValueGuid)
                                {
                                    returnValue = true;
                                }
                                break;
                            }
                        // Only numeric and date values are ordered; for any other type no branch
                        // applies and the check fails. For example, > with value text "10" passes
                        // 10.5 and fails 10.
                        case CompareTypes.GRATER:
                            {
                                if (val == null || val == DBNull.Value)
                                {
                                    returnValue = false;
                                }
                                else
                                {
                                    this.SetValueFromValueText(val);

                                    if (this.m_ValueSingle != null)
                                    {
                                        if (Convert.ToSingle(val) > (float)this.m_ValueSingle)
                                        {
                                            returnValue = true;
                                        }
                                    }
                                    else if (this.m_ValueDateTime != null && Convert.ToDateTime(val) > this.m_ValueDateTime)
                                    {
                                        returnValue = true;
                                    }
                                }
                                break;
                            }
                        // Same as > with the bound included, so value text "10" passes 10.
                        case CompareTypes.GRATEREQUALS:
                            {
                                if (val == null || val == DBNull.Value)
                                {
                                    returnValue = false;
                                }
                                else
                                {
                                    this.SetValueFromValueText(val);

                                    if (this.m_ValueSingle != null)
                                    {
                                        if ((float)(Convert.ToSingle(val)) >= (float)this.m_ValueSingle)
                                        {
                                            returnValue = true;
                                        }
                                    }
                                    else if (this.m_ValueDateTime != null && Convert.ToDateTime(val) >= this.m_ValueDateTime)
                                    {
                                        returnValue = true;
                                    }
                                }
                                break;
                            }
                        // Same as > in the other direction, and a string-typed value again always
                        // fails.
                        case CompareTypes.LOWER:
                            {
                                if (val == null || val == DBNull.Value)
                                {
                                    returnValue = false;
                                }
                                else
                                {
                                    this.SetValueFromValueText(val);

                                    if (this.m_ValueSingle != null)
                                    {
                                        if (Convert.ToSingle(val) < this.m_ValueSingle)
                                        {
                                            returnValue = true;
                                        }
                                    }
                                    else if (this.m_ValueDateTime != null && Convert.ToDateTime(val) < this.m_ValueDateTime)
                                    {
                                        returnValue = true;
                                    }
                                }
                                break;
                            }
                        // Same as < with the bound included.
                        case CompareTypes.LOWEREQUALS:
                            {
                                if (val == null || val == DBNull.Value)
                                {
                                    returnValue = false;
                                }
                                else
                                {
                                    this.SetValueFromValueText(val);

                                    if (this.m_ValueSingle != null)
                                    {
                                        if (Convert.ToSingle(val) <= this.m_ValueSingle)
                                        {
                                            returnValue = true;
                                        }
                                    }
                                    else if (this.m_ValueDateTime != null && Convert.ToDateTime(val) <= this.m_ValueDateTime)
                                    {
                                        returnValue = true;
                                    }
                                }
                                break;
                            }
                    }

                    // Negation applies to this field's own result before the alternatives are
                    // tried. Each alternative applies its own copied negation, so the alternatives
                    // combine as an OR of negated tests.
                    if (this.Negate)
                    {
                        returnValue = !returnValue;
                    }

                    // Alternatives are tried only for a false result and only from the original
                    // field, using the value before conversion.
                    if (!returnValue && !this.m_IsOrValue && m_OrValues.Count > 0)
                    {
                        foreach (CheckField or in m_OrValues)
                        {
                            if (or.Evaluate(originalVal))
                            {
                                returnValue = true;
                                break;
                            }
                        }
                    }
                }

                catch (Exception e)
                {
                    // Only the first exception is reported. The flag set here makes later calls
                    // return false at their start, without another report.
                    if (this.m_evaluateExceptionRaisedAlready == false)
                    {
                        this.m_evaluateExceptionRaisedAlready = true;
                        string msg = String.Format("Exception when testing field '{0}' against value '{1}' for validation rule #{2}.\r\nThis is most likely because of a misconfiguration of the validation ruleset file.\r\nSee inner exception for more details", this.m_Field, val, this.m_Rule.Id);
                        TORLATIX.Core.TORLATIXGeneralException ex = ExceptionHandling.CreateException("TORLATIX.ValvaRia.DataValidator.WCBased.Rule.CheckField", "Evaluate(object val)", -1, msg, e);
                        TORLATIX.Core.ProgressNotification.ProgressException(this, ex);
                    }
                }
                // After an exception, this is whatever result had been reached before the throw.
                return returnValue;
            }

            /// <summary>
            /// Prepares the comparison value from m_ValueText, the type of the tested value val,
            /// and any Scope variable the text names. A literal is parsed only while m_Value is
            /// null, so a successful parse, or a value supplied by SetValueToTest, is left alone on
            /// later calls. Variable values and code-sequence text are refreshed on every call.
            /// </summary>
            private void SetValueFromValueText(object val)
            {
                // A DBNull tested value clears m_Value and m_ValueSingle, so the next call parses
                // the text again.
                if (val is System.DBNull)
                {
                    this.m_ValueSingle = null;
                    this.m_Value = null;
                    return;
                }

                // Flag names are replaced in the stored text, so for POS_CONTROL "~CLIP,~PICTURE1"
                // becomes "3,1" and no longer starts with a tilde. Only the first word triggers
                // the rewrite. A later word without a tilde that is not a number becomes "0".
                if (this.m_CompareType == CompareTypes.BITON && this.m_ValueText.StartsWith("~"))
                {
                    string[] words = this.m_ValueText.Split(',');

                    for (int i = 0; i < words.Length; i++)
                    {
                        words[i] = Convert.ToString(Rule.GetBitFlagNumber(this.Field, words[i]));
                    }

                    this.m_ValueText = string.Join(",", words);
                }

                // The variable's current value is converted to the tested value's type on each
                // call, so a variable changed by an earlier rule is picked up. A variable holding
                // 5, compared with a double field, sets m_ValueSingle to 5.
                if (this.m_Rule.m_Scope.IsVariable(this.m_ValueText))
                {
                    if (this.m_ValueType == null || this.m_ValueType == typeof(DBNull))
                    {
                        this.m_ValueType = val.GetType();
                    }

                    object varVal = this.m_Rule.m_Scope.GetVariableValue(this.m_ValueText);

                    if (varVal != null)
                    {
                        this.m_Value = Convert.ChangeType(varVal, this.m_ValueType);

                        if (this.m_ValueType == typeof(float) || this.m_ValueType == typeof(Single) || this.m_ValueType == typeof(double) || this.m_ValueType == typeof(decimal)
                            || this.m_ValueType == typeof(int) || this.m_ValueType == typeof(long))
                        {
                            this.m_ValueSingle = Convert.ToSingle(this.m_Value.ToString());
                            return;
                        }

                        if (this.m_ValueType == typeof(DateTime))
                        {
                            this.m_ValueDateTime = Convert.ToDateTime(this.m_Value);
                            return;
                        }

                        if (this.m_ValueType == typeof(Guid))
                        {
                            this.m_ValueGuid = (Guid)this.m_Value;
                            return;
                        }
                    }
                }
                else
                {
                    // For $codesequence checks the value text is used as a string every time,
                    // whatever the type of the field.
                    if (this.IsCodeSequenceProperty)
                    {
                        this.m_Value = Convert.ChangeType(this.m_ValueText, typeof(string));
                    }
                    else
                    {
                        if (this.m_Value == null)
                        {
                            // The tested value's type decides how the text is parsed below.
                            this.m_ValueType = val.GetType();

                            // IN and NOTIN always split; CONTAINS, ENDSWITH, BITON and UNKNOWN
                            // split only when the text holds a comma. This path returns with
                            // m_Value still null, so the split is repeated on every call.
                            if (this.m_CompareType == CompareTypes.IN || this.m_CompareType == CompareTypes.NOTIN || (this.m_ValueText.Contains(",") && (this.m_CompareType == CompareTypes.UNKNOWN ||
                                this.m_CompareType == CompareTypes.CONTAINS || this.m_CompareType == CompareTypes.ENDSWITH || this.m_CompareType == CompareTypes.BITON)))
                            {
                                string[] words = this.m_ValueText.Split(',');

                                // Numeric fields get float lists, parsed in the current culture.
                                // Other types keep the words as untrimmed strings, so "A, B"
                                // yields "A" and " B".
                                if (this.m_ValueType == typeof(float) || this.m_ValueType == typeof(Single) || this.m_ValueType == typeof(double) || this.m_ValueType == typeof(decimal)
                                || this.m_ValueType == typeof(int) || this.m_ValueType == typeof(long))
                                {
                                    foreach (string word in words)
                                    {
                                        this.m_InValuesSingle.Add(Convert.ToSingle(word));
                                    }

                                    return;
                                }

                                m_InValues = words.ToList();
                                return;
                            }

                            // StringBuilder values are compared through a string as well.
                            if (this.m_ValueType == typeof(string) || this.m_ValueType == typeof(System.Text.StringBuilder))
                            {
                                this.m_Value = Convert.ChangeType(this.m_ValueText, typeof(string));
                            }
                            else if (this.m_ValueType == typeof(Int16))
                            {
                                // Int16 fields accept "true" or "false" as a flag value, which the
                                // matching EQUALS branch uses. Any other text converts to Int16.
                                bool isChecked = false;

                                if (bool.TryParse(this.m_ValueText, out isChecked))
                                {
                                    m_Value = isChecked;
                                }
                                else
                                {
                                    this.m_Value = Convert.ChangeType(this.m_ValueText, this.m_ValueType);
                                }
                            }
                            else
                            {
                                // Other types convert with the invariant culture, so "2.5" reads
                                // as two and a half for a double field in any culture. Text that
                                // does not fit the type, such as "2.5" for an int field, throws,
                                // and Evaluate reports it.
                                this.m_Value = Convert.ChangeType(this.m_ValueText, this.m_ValueType, System.Globalization.CultureInfo.InvariantCulture);
                            }

                            // The float cache also uses the invariant culture, and returning here
                            // skips the date and Guid tests.
                            if (this.m_ValueType == typeof(float) || this.m_ValueType == typeof(Single) || this.m_ValueType == typeof(double) || this.m_ValueType == typeof(decimal)
                                || this.m_ValueType == typeof(int) || this.m_ValueType == typeof(long))
                            {
                                this.m_ValueSingle = Convert.ToSingle(this.m_ValueText, System.Globalization.CultureInfo.InvariantCulture);
                                return;
                            }

                            if (this.m_ValueType == typeof(DateTime))
                            {
                                // Dates are parsed again here, in the current culture, for the
                                // typed cache.
                                this.m_ValueDateTime = Convert.ToDateTime(this.m_ValueText);
                                return;
                            }

                            if (this.m_ValueType == typeof(Guid))
                            {
                                // A Guid that does not parse leaves m_ValueGuid empty, which turns
                                // off the Guid branches of EQUALS and NOT.
                                Guid.TryParse(m_ValueText, out m_ValueGuid);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// This sets the comparison value from another field or record. The first non-DBNull
            /// value seen fixes m_ValueType.
            /// </summary>
            public void SetValueToTest(object val)
            {
                // The value is stored as it is, so SetValueFromValueText sees a non-null m_Value
                // and does not parse the literal text over it, unless that text names a variable.
                this.m_Value = val;

                // A database null gives no typed comparison value.
                if (val is DBNull)
                {
                    this.m_ValueSingle = null;
                    this.m_ValueDateTime = null;
                    return;
                }

                if (this.m_ValueType == null || this.m_ValueType == typeof(DBNull))
                {
                    this.m_ValueType = val.GetType();
                }

                // Like SetValueFromValueText, int and long are converted to a float here as well.
                if (this.m_ValueType == typeof(float) || this.m_ValueType == typeof(Single) || this.m_ValueType == typeof(double) || this.m_ValueType == typeof(decimal)
                    || this.m_ValueType == typeof(int) || this.m_ValueType == typeof(long))
                {
                    this.m_ValueSingle = Convert.ToSingle(val);
                    return;
                }

                if (this.m_ValueType == typeof(DateTime))
                {
                    // The DateTime cache is taken from val.
                    this.m_ValueDateTime = Convert.ToDateTime(val);
                }

                if (this.m_ValueType == typeof(Guid))
                {
                    // A value whose text is not a Guid resets m_ValueGuid to empty.
                    Guid.TryParse(Convert.ToString(val), out m_ValueGuid);
                }
            }

            /// <summary>
            /// The record attribute, "current" by default. Proceed matches it case-sensitively
            /// against current, next, prev, first and last.
            /// </summary>
            public string Record
            {
                get
                {
                    return m_Record;
                }
            }

            /// <summary>
            /// Set when the value text is exactly $prevvalue. Proceed then supplies the previous
            /// record's value of the same field before calling Evaluate.
            /// </summary>
            public bool IsCheckPrevValue { get; set; }

            /// <summary>
            /// The $nextvalue counterpart: Proceed supplies the next record's value of the field,
            /// and skips the check when there is no next record.
            /// </summary>
            public bool IsCheckNextValue { get; set; }
        }

    }
}
