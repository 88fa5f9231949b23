/*
 * Runs structural checks on a DataSet of sections, inspections and observations, adding numbered
 * Error or Warning rows to a caller-supplied table. StructureDataRulesToDo picks the enabled rule
 * ids from the rules set and RulesToDo sends each one to CheckInspection or
 * ControlCodeVerification. Both first call FillLevelVariable, which stores the three table names
 * for the rule in m_level0 to m_level2, and then read those fields. ControlCodeVerification and
 * CheckControlCode also share m_startElement, m_endElement and m_errorMessages, which are reset
 * for each inspection and set while its observations are scanned, so one instance holds the state
 * of only one check at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

namespace TORLATIX.ValvaRia.DataValidator.Logic
{
    /// <summary>
    /// Runs the structural validation rules on the data to validate.
    /// </summary>
    public class StructuralDataValidationLogic
    {
        /// <summary>
        /// Set by CheckControlCode when an observation matches a start code; read after all
        /// observations of an inspection are scanned.
        /// </summary>
        private bool m_startElement = false;
        private bool m_endElement = false;
        private string m_level0 = string.Empty;
        private string m_level1 = string.Empty;
        private string m_level2 = string.Empty;
        /// <summary>
        /// Holds an explanation of why an observation matched no control code; it is used in the
        /// end-element warning.
        /// </summary>
        private string m_errorMessages = string.Empty;
        private List<string> m_ruleToDoList;
        /// <summary>
        /// True reads inspections from the inspection table by section foreign key; false, as left
        /// by the parameterless constructor, first groups section rows by OBJ_Key.
        /// </summary>
        private readonly bool m_databaseValidation;

        public StructuralDataValidationLogic()
        {
        }

        public StructuralDataValidationLogic(bool databaseValidation)
        {
            m_databaseValidation = databaseValidation;
        }

        public DataTable StructureDataRulesToDo(DataSet dataToValidate, DataTable structureErrorsDt, DataSet rulesSet, DataSet opCodeSet)
        {
            // Passed unchanged to every rule, so each rule numbers its rows from 2: the counter is
            // incremented before the first row is added.
            int rulCounter = 1;
            m_ruleToDoList = new List<string>();

            // Without a rules set the list stays empty and the table is returned untouched.
            if (rulesSet != null)
            {
                m_ruleToDoList = GetRuleToDoList(rulesSet);
            }
            foreach (string ruleId in m_ruleToDoList)
            {
                structureErrorsDt = RulesToDo(dataToValidate, structureErrorsDt, rulesSet, opCodeSet, ruleId, rulCounter);
            }

            return structureErrorsDt;
        }

        private DataTable RulesToDo(DataSet dataToValidate, DataTable structureErrorsDt, DataSet rulesSet, DataSet opCodeSet, string ruleId, int counter)
        {
            switch (ruleId)
            {
                case "VR101000": structureErrorsDt = ControlCodeVerification(dataToValidate, structureErrorsDt, rulesSet, opCodeSet, ruleId, counter); break;
                case "VR101001": structureErrorsDt = CheckInspection(dataToValidate, structureErrorsDt, rulesSet, ruleId, counter); break;
                // Enabled ids other than these two only produce a trace message.
                default: Trace.WriteLine("No corresponding Rule found!"); break;
            }
            return structureErrorsDt;
        }

        /// <summary>
        /// Flags sections with more than two inspections, two inspections with the same direction,
        /// or two inspections where only one has direction 1 or 2. Only sections whose inspection
        /// list has more than one entry are examined.
        /// </summary>
        private DataTable CheckInspection(DataSet dataToValidate, DataTable structureErrorsDt, DataSet rulesSet, string ruleId, int counter)
        {
            int iniCounter = 0;
            int number = 0;
            bool iniDir = true;

            FillLevelVariable(rulesSet, ruleId);

            // Table names from the rules set are upper-cased to find the data tables.
            for (int i = 0; i < dataToValidate.Tables[m_level0.ToUpperInvariant()].Rows.Count; i++)
            {
                string sectionKey = dataToValidate.Tables[m_level0.ToUpperInvariant()].Rows[i]["OBJ_Key"].ToString();
                string sectionPK = dataToValidate.Tables[m_level0.ToUpperInvariant()].Rows[i]["OBJ_PK"].ToString();

                DataRow[] currentInspection = null;

                if (m_databaseValidation)
                {
                    // Database mode: each entry is one inspection row of this section.
                    currentInspection = dataToValidate.Tables[m_level1.ToUpperInvariant()].Select($"INS_Section_FK='{sectionPK}'");
                }
                else if (!m_databaseValidation)
                {
                    // File mode: each entry is a section row sharing this section's OBJ_Key, whose
                    // inspections are looked up below.
                    currentInspection = dataToValidate.Tables[m_level0.ToUpperInvariant()].Select("OBJ_Key='" + sectionKey + "'");
                }
                if (currentInspection != null)
                {
                    // Starts at the entry count and drops by one for each entry without a
                    // direction-bearing inspection; once it reaches 1 the remaining entries are
                    // skipped.
                    var sectionDirection = currentInspection.Length;
                    if (currentInspection.Length > 1)
                    {
                        number = 0;
                        string sectionDirectionOne = string.Empty;
                        string sectionDirectionTwo = string.Empty;
                        iniCounter = 0;

                        foreach (DataRow row in currentInspection)
                        {
                            string currentId = string.Empty;
                            if (!m_databaseValidation)
                                currentId = row["OBJ_PK"].ToString();
                            if (sectionDirection > 1)
                            {
                                // Captured before any decrement below, so a section with two
                                // entries keeps number 2 even if one of them lacks a direction.
                                number = sectionDirection;
                                DataRow[] dataOBSInspection = null;
                                if (m_databaseValidation)
                                    dataOBSInspection = row["INS_InspectionDir"] != DBNull.Value ? new[] { row } : new DataRow[0];
                                else if (!m_databaseValidation)
                                    dataOBSInspection = dataToValidate.Tables[m_level1.ToUpperInvariant()].Select($"INS_Section_FK='{currentId}' And INS_InspectionDir is not null");

                                if (dataOBSInspection.Length != 0)
                                {
                                    foreach (DataRow secInspRow in dataOBSInspection)
                                    {
                                        // Only directions 1 and 2 count; the first two counted
                                        // values are kept for comparison.
                                        if (secInspRow["INS_InspectionDir"].ToString() == "1" || secInspRow["INS_InspectionDir"].ToString() == "2")
                                        {
                                            iniCounter++;
                                            if (iniCounter == 1)
                                            {
                                                sectionDirectionOne = secInspRow["INS_InspectionDir"].ToString();
                                            }
                                            else if (iniCounter == 2)
                                            {
                                                sectionDirectionTwo = secInspRow["INS_InspectionDir"].ToString();
                                            }
                                            // On the first counted direction the second is still
                                            // empty, so they differ; a match means the first two
                                            // directions are equal.
                                            if (sectionDirectionOne == sectionDirectionTwo)
                                            {
                                                iniDir = false;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    sectionDirection = sectionDirection - 1;
                                }
                            }
                        }
                        // Worked cases with two inspections: directions 1 and 1 give Same
                        // inspection direction; 1 then null give Second ending is Missing, because
                        // the null row only lowers sectionDirection; null then 1 add no row,
                        // because the second entry is skipped. Three directed inspections give Too
                        // many inspections.
                        if (sectionDirection > 2)
                        {
                            // Row layout is number, severity, message, rule id, section key,
                            // section table name and section primary key; the error table must
                            // accept these seven values.
                            structureErrorsDt.Rows.Add(new object[] { counter = counter + 1, "Error", $"Too many inspections in Section", ruleId, sectionKey, m_level0, sectionPK });
                        }
                        else if (number == 2 && !iniDir)
                        {
                            structureErrorsDt.Rows.Add(new object[] { counter = counter + 1, "Error", $"Same inspection direction", ruleId, sectionKey, m_level0, sectionPK });
                        }
                        else if (number == 2 && iniCounter == 1)
                        {
                            structureErrorsDt.Rows.Add(new object[] { counter = counter + 1, "Error", $"Second ending is Missing", ruleId, sectionKey, m_level0, sectionPK });
                        }
                        // Reset so a direction clash isn't carried into the next section.
                        iniDir = true;
                        number = 0;
                    }
                }
            }
            return structureErrorsDt;
        }

        /// <summary>
        /// Finds the rule row by ruleId and parses its fourth column as the id linking to the table
        /// rows (0 when no rule row matches; the last match wins). Each matching table row then
        /// sets a name by its first column: 1, 2 and 3 fill m_level0, m_level1 and m_level2. Other
        /// values are ignored, and levels not found keep the names left by an earlier rule.
        /// </summary>
        private void FillLevelVariable(DataSet rulesSet, string ruleIdentification)
        {
            DataRow[] ruleId = rulesSet.Tables["rule"].Select("ruleId=" + "'" + ruleIdentification + "'");
            int resultId = 0;
            foreach (DataRow rid in ruleId)
            {
                // int.Parse throws if that column doesn't hold an integer.
                resultId = int.Parse(rid.ItemArray[3].ToString());
            }

            DataRow[] ruleResult = rulesSet.Tables["table"].Select("rule_id=" + "'" + resultId.ToString() + "'");
            foreach (DataRow dr in ruleResult)
            {
                switch (dr[0].ToString())
                {
                    case "1": m_level0 = dr[1].ToString(); break;
                    case "2": m_level1 = dr[1].ToString(); break;
                    case "3": m_level2 = dr[1].ToString(); break;
                }
            }
        }

        /// <summary>
        /// Checks that every inspection of each section starts and ends with a valid control code.
        /// </summary>
        public DataTable ControlCodeVerification(DataSet dataToValidate, DataTable structureErrorsDt, DataSet rulesSet, DataSet opCodeSet, string ruleId, int erCounter)
        {
            FillLevelVariable(rulesSet, ruleId);

            // Each inspection of a section is checked on its own, so one section can yield two
            // warnings per inspection.
            for (int row = 0; row < dataToValidate.Tables[m_level0.ToUpperInvariant()].Rows.Count; row++)
            {
                string sectionKey = dataToValidate.Tables[m_level0.ToUpperInvariant()].Rows[row]["OBJ_Key"].ToString();

                string sectionPK = dataToValidate.Tables[m_level0.ToUpperInvariant()].Rows[row]["OBJ_PK"].ToString();

                foreach (DataRow dataToReview in dataToValidate.Tables[m_level1].Select("INS_Section_FK='" + sectionPK + "'"))
                {
                    string inspectionId = dataToReview["INS_PK"].ToString();
                    string abortReason = dataToReview["INS_AbortReason"].ToString();
                    // The start and end flags and the error text are per inspection, so they are
                    // cleared before its observations are scanned.
                    m_startElement = false;
                    m_endElement = false;
                    m_errorMessages = string.Empty;

                    // for error message displays:
                    string maincodeForMessage = string.Empty;
                    string charForMessage = string.Empty;
                    // this is just to have the first element saved for error output.
                    string firstOpCode = string.Empty;
                    string firstChar1 = string.Empty;
                    var sumOfControlCodesInTheSection = 0;

                    // Observations are taken in the order Select returns them; the first one is
                    // kept for the start warning.
                    DataRow[] controlCodesToReview = dataToValidate.Tables[m_level2.ToUpperInvariant()].Select("OBS_Inspection_FK='" + inspectionId + "'");

                    //Go through all ControlCodes of this Section.
                    foreach (DataRow dataToVerify in controlCodesToReview)
                    {
                        Trace.WriteLine(controlCodesToReview.Count());
                        sumOfControlCodesInTheSection++;

                        if (sumOfControlCodesInTheSection == 1)
                        {
                            firstOpCode = dataToVerify["OBS_OpCode"].ToString();
                            firstChar1 = dataToVerify["OBS_Char1"].ToString();
                        }
                        // The main code is the first three characters of OBS_OpCode, or the whole
                        // code when it is shorter; ABCDE gives ABC.
                        int totalLength = dataToVerify["OBS_OpCode"].ToString().Length < 3 ? dataToVerify["OBS_OpCode"].ToString().Length : 3;
                        string section = dataToVerify["OBS_OpCode"].ToString().Substring(0, totalLength);
                        string character = dataToVerify["OBS_Char1"].ToString();

                        if (string.IsNullOrEmpty(character))
                        {
                            // When OBS_Char1 is empty, the characterization is the rest of the
                            // opcode after the main code: ABCDE gives DE, and a code of three
                            // characters or fewer gives an empty string.
                            character = dataToVerify["OBS_OpCode"].ToString().Substring(totalLength);
                        }

                        // Only matched codes update the text quoted in the end warning, so it
                        // shows the last observation that matched a control code.
                        if (CheckControlCode(dataToVerify["OBS_CodeTypeFlags"].ToString(), section, character, abortReason, opCodeSet))
                        {
                            maincodeForMessage = section;
                            charForMessage = character;
                        }
                    }

                    // conditions reached after all opcodes are checked.

                    if (!m_startElement)
                    {
                        // An inspection with no observations gets this warning with an empty first
                        // element, and the end warning below as well.
                        structureErrorsDt.Rows.Add(new object[] { erCounter = erCounter + 1, "Warning", $"Start element is incorrect, the first element is {firstOpCode}{firstChar1}", ruleId, sectionKey, m_level0, sectionPK });
                    }
                    if (!m_endElement)
                    {
                        string resultString = string.Empty;
                        // A recorded mismatch explanation replaces the quoted last matched code in
                        // the message.
                        if (m_errorMessages == string.Empty)
                        {
                            resultString = $"'{maincodeForMessage}{charForMessage}'";
                        }
                        structureErrorsDt.Rows.Add(new object[] { erCounter = erCounter + 1, "Warning", $"End element is incorrect. {m_errorMessages}{resultString}", ruleId, sectionKey, m_level0, sectionPK });
                    }
                }
            }
            return structureErrorsDt;
        }

        /// <summary>
        /// Rule ids are compared as strings, so VR100000 up to but excluding VR200000 are taken,
        /// and only rows whose task is 'true'.
        /// </summary>
        private static List<string> GetRuleToDoList(DataSet ruleSet)
        {
            return (from DataRow dr
                    in ruleSet.Tables["rule"].Select("ruleId>='VR100000' and ruleId < 'VR200000' and task='true'")
                    select dr["ruleId"].ToString()).ToList();
        }
        /// <summary>
        /// Two DBNull values count as equal; otherwise Equals on the first value decides, so A must
        /// not be null.
        /// </summary>
        private bool ColumnEqual(object A, object B)
        {
            // Compares two values to see if they are equal. Also compares DBNULL.Value.

            if (A == DBNull.Value && B == DBNull.Value) //  both are DBNull.Value
                return true;
            if (A == DBNull.Value || B == DBNull.Value) //  only one is DBNull.Value
                return false;
            return (A.Equals(B)); // value type standard comparison
        }

        /// <summary>
        /// Doubles single quotes so a value is taken literally inside a quoted DataTable filter;
        /// O'B becomes O''B.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// This method looks for variables in Table 'ControlCode.' //basically after the first 3 characters are found.
        /// The codeTypeFlag variable will give you the information weather code is representing the Start or End of the Sequnce.
        /// </summary>
        private bool CheckControlCode(string codeType, string mainCode, string characterization, string abortReason, DataSet dataSetRules)
        {
            // First lookup: the code and characterization with an empty abortReason. If several
            // rows match, the last row's codeTypeFlag is used.
            DataRow[] codechk1 = dataSetRules.Tables["ControlCode"].Select("mainCode='" + EscapeFilterValue(mainCode) + "' AND characterization='" + EscapeFilterValue(characterization) + "' AND abortReason=''");
            string codeTypeflagDs = string.Empty;
            foreach (DataRow dr in codechk1)
            {
                codeTypeflagDs = dr["codeTypeFlag"].ToString();
            }
            if (codechk1.Length != 0)
            {
                // Flag 2 marks the start only once, and a later 2 changes nothing; flags 4 and 1
                // both mark the end.
                if (codeTypeflagDs.Equals("2") && !m_startElement)
                {
                    m_startElement = true;
                }
                else if (codeTypeflagDs.Equals("4"))
                {
                    m_endElement = true;
                }
                else if (codeTypeflagDs.Equals("1"))
                {
                    m_endElement = true;
                }
                return true;
            }
            // for all mainCodes with an abortReason.
            DataRow[] codeck1 = dataSetRules.Tables["ControlCode"].Select("mainCode='" + EscapeFilterValue(mainCode) + "' AND characterization='" + EscapeFilterValue(characterization) + "' AND abortReason='" + EscapeFilterValue(abortReason) + "'");
            foreach (DataRow dr in codeck1)
            {
                codeTypeflagDs = dr["codeTypeFlag"].ToString();
            }
            if (codeck1.Length != 0)
            {
                // Second lookup, with the inspection's abort reason: a match whose flag equals the
                // observation's OBS_CodeTypeFlags sets the start the first time and the end
                // afterwards; a match with a differing flag still returns true.
                if (codeTypeflagDs == codeType && !m_startElement)
                {
                    m_startElement = true;
                }
                else if (codeTypeflagDs == codeType)
                {
                    m_endElement = true;
                }
                else if (codeTypeflagDs == codeType)
                {
                    m_endElement = true;
                }
                return true;
            }
            // No match: record why. A characterization message overwrites any earlier text for
            // this inspection.
            DataRow[] codeck3 = dataSetRules.Tables["ControlCode"].Select("mainCode='" + EscapeFilterValue(mainCode) + "' AND characterization <>'" + EscapeFilterValue(characterization) + "'");
            if (codeck3.Length != 0)
            {
                m_errorMessages = $"Characterization code is wrong {mainCode} '{characterization}'";
            }
            DataRow[] codeck4 = dataSetRules.Tables["ControlCode"].Select("mainCode='" + EscapeFilterValue(mainCode) + "' AND characterization ='" + EscapeFilterValue(characterization) + "' AND abortReason <>'" + EscapeFilterValue(abortReason) + "'");
            // The abort-reason message is used only when no other explanation has been recorded
            // for this inspection.
            if (m_errorMessages == string.Empty && codeck4.Length != 0)
            {
                m_errorMessages = $"Abort reason code is wrong {mainCode}{characterization} '{abortReason}'";
            }
            return false;
        }

    }
}
