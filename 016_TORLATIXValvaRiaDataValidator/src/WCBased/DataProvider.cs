/*
 * Buffers rows in memory and serves them through IDataReader, merging several readers into one
 * wide row set. FromDataReader copies a primary reader's rows, optionally renaming columns, and
 * reserves empty slots at the end of each row. AppendDataRecord then reads a secondary reader and
 * copies its values into those slots of every buffered row whose key matches. Tables whose name
 * ends with ContDefectData.TABLE_IDENTIFIER take a separate path instead. That path groups start,
 * change and end observations per inspection into numbered sequences, derives distances, lengths
 * and change flags, and writes the requested ContDefectData properties into the matching rows.
 * Consumers then iterate with Read and the typed getters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataValidator.WCBased
{
    public class DataProvider : IDataReader, IDataRecord
    {
        /// <summary>
        /// Returned when a parameter key is absent, so START, CHANGE or END then use this text as
        /// their identifier.
        /// </summary>
        private const string CD_PARAM_UNSPECIFIED = "#UNSPECIFIED";

        /// <summary>
        /// Column names in buffer order; FieldCount and GetName read from here, so each name must
        /// sit at the same position as its value in every buffered row.
        /// </summary>
        private List<String> m_fields = new List<String>();
        private List<Object[]> m_valueRows = new List<Object[]>();
        /// <summary>
        /// One-based position of the row last returned by Read, with 0 meaning before the first
        /// row; m_row holds that row.
        /// </summary>
        private int m_currentRow = 0;
        private Object[] m_row = null;

        public DataProvider()
        {

        }

        /// <summary>
        /// The lists are stored as given, not copied, so the caller's later changes show through
        /// and Dispose clears the caller's lists.
        /// </summary>
        public DataProvider(List<String> fields, List<Object[]> valueRows)
        {
            m_fields = fields;
            m_valueRows = valueRows;
        }

        public void FromDataReader(IDataReader reader, int additionalFieldsCount, Dictionary<string, string> fieldNameTranslation, bool firstRunOnScope)
        {
            // Only the cursor is reset; rows from earlier calls stay, and this call's rows are
            // appended after them.
            m_currentRow = 0;

            // Each buffered row gets additionalFieldsCount empty slots after the reader's columns,
            // for AppendDataRecord to fill; for example, 5 reader columns plus 3 extra give rows
            // of length 8, with slots 5 to 7 null until filled.
            int fieldCount = reader.FieldCount + additionalFieldsCount;

            // Names are added only when firstRunOnScope is true, so a later run adds rows alone
            // and must deliver the same column order; passing true again would add the names a
            // second time. A source name found as a key in the translation map is replaced by its
            // value.
            if (firstRunOnScope)
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    string fn = reader.GetName(i);
                    if (fieldNameTranslation != null && fieldNameTranslation.TryGetValue(fn, out string fnTrans))
                    {
                        fn = fnTrans;
                    }
                    m_fields.Add(fn);
                }
            }

            while (reader.Read())
            {
                Object[] o = new Object[fieldCount];
                reader.GetValues(o);
                m_valueRows.Add(o);
            }
        }

        internal void AppendDataRecord(Scope.DataRecord dataRecord, IDataReader reader, bool firstRunOnScope)
        {
            if (firstRunOnScope)
            {
                // The new columns start where the existing names end, which has to line up with
                // the slots reserved by FromDataReader. The index is kept on the dataRecord
                // because later runs do not set it again, and both branches below rely on it.
                dataRecord.ResultValueStartIndex = m_fields.Count;
            }

            // For these tables the reader's own columns are not copied; their values are computed
            // from the observations instead.
            if (dataRecord.Table.EndsWith(ContDefectData.TABLE_IDENTIFIER))
            {
                AppendDataRecord_CD(dataRecord, reader, firstRunOnScope);
                return;
            }

            if (firstRunOnScope)
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    m_fields.Add(reader.GetName(i));
                }
            }

            while (reader.Read())
            {
                Object[] valueLine = new Object[reader.FieldCount];
                reader.GetValues(valueLine);

                // KeyConnectFieldId indexes the secondary reader's row and ScopeKeyFieldId indexes
                // the buffered row. Every buffered row whose key equals this one gets the whole
                // secondary row copied in from ResultValueStartIndex onward, and a later reader
                // row with the same key overwrites it. Equals compares boxed objects, so the key
                // types must match; a boxed Guid, for example, does not equal its string form.
                Object readerKeyValue = valueLine[dataRecord.KeyConnectFieldId];

                foreach (Object[] dataValueLine in m_valueRows.Where(t => t[dataRecord.ScopeKeyFieldId].Equals(readerKeyValue)))
                {
                    Array.Copy(valueLine, 0, dataValueLine, dataRecord.ResultValueStartIndex, valueLine.Length);
                }
            }
        }

        /// <summary>
        /// Reads observation rows in a fixed column layout and classifies each one by its code
        /// prefix. It then builds sequences per inspection and finally writes the requested
        /// ContDefectData properties into the buffered rows whose key matches each observation key.
        /// </summary>
        private void AppendDataRecord_CD(Scope.DataRecord dataRecord, IDataReader reader, bool firstRunOnScope)
        {
            // Each identifier is looked up in the dataRecord's semicolon-separated KEY=value list.
            string idStart = AppendDataRecord_CD_GetParameter(dataRecord.Parameters, "START");
            string idChange = AppendDataRecord_CD_GetParameter(dataRecord.Parameters, "CHANGE");
            string idEnd = AppendDataRecord_CD_GetParameter(dataRecord.Parameters, "END");
            int sequenceStartNumber = Convert.ToInt32(AppendDataRecord_CD_GetParameter(dataRecord.Parameters, "SEQUENCESTART"));

            // Sammle alle CDs
            List<ContDefectData> cdList = new List<ContDefectData>();
            // Column layout the reader must deliver: 0 observation key, 1 inspection key, 2
            // distance, 3 observation code, 5 order, 6 and 7 clock positions, 8 and 9 C values, 10
            // to 12 Q values, 13 to 15 O values, 16 op code. One buffer is reused for every row,
            // because each value is converted into the new ContDefectData before the next Read.
            Object[] obsValues = new Object[17];
            ContDefectData cd;
            while (reader.Read())
            {
                reader.GetValues(obsValues);

                cd = new ContDefectData();
                cd.ObservationKey = CoreLib.ToGuid(obsValues[0]).Value;
                cd.InspectionKey = CoreLib.ToGuid(obsValues[1]).Value;

                // A null order or distance leaves the default of 0.
                if (!reader.IsDBNull(5))
                {
                    cd.ObservationOrder = Convert.ToInt32(obsValues[5]);
                }
                if (!reader.IsDBNull(2))
                {
                    cd.ObservationDistance = Convert.ToDouble(obsValues[2]);
                }

                // obsCode
                string obsCode = Convert.ToString(obsValues[3]);
                // Prefixes are tested in the order start, change, end, so a code matching more
                // than one is classed by the first match. A code matching none keeps all three
                // flags false, which IsInvalid then reports.
                if (obsCode.StartsWith(idStart))
                {
                    cd.IsStart = true;
                }
                else if (obsCode.StartsWith(idChange))
                {
                    cd.IsChange = true;
                }
                else if (obsCode.StartsWith(idEnd))
                {
                    cd.IsEnd = true;
                }
                // The number is what follows the first idStart.Length characters, whichever prefix
                // matched. For example, with START=A1 and CHANGE=B1, the codes A17 and B17 both
                // get Number "7". Start, change and end entries are later paired by this number.
                cd.Number = obsCode.Substring(idStart.Length);

                // Param_OpCode
                if (!reader.IsDBNull(16))
                {
                    cd.Param_OpCode = Convert.ToString(obsValues[16]);
                }

                // Param_ClockPos1
                if (!reader.IsDBNull(6))
                {
                    cd.Param_ClockPos1 = Convert.ToInt32(obsValues[6]);
                }

                // Param_ClockPos2
                if (!reader.IsDBNull(7))
                {
                    cd.Param_ClockPos2 = Convert.ToInt32(obsValues[7]);
                }

                // Param_C1Value
                if (!reader.IsDBNull(8))
                {
                    cd.Param_C1Value = Convert.ToDecimal(obsValues[8]);
                }

                // Param_C2Value
                if (!reader.IsDBNull(9))
                {
                    cd.Param_C2Value = Convert.ToDecimal(obsValues[9]);
                }

                // Param_Q1Value
                if (!reader.IsDBNull(10))
                {
                    cd.Param_Q1Value = Convert.ToString(obsValues[10]);
                }
                
                // Param_Q2Value
                if (!reader.IsDBNull(11))
                {
                    cd.Param_Q2Value = Convert.ToString(obsValues[11]);
                }

                // Param_Q3Value
                if (!reader.IsDBNull(12))
                {
                    cd.Param_Q3Value = Convert.ToString(obsValues[12]);
                }

                // Param_O1Value
                if (!reader.IsDBNull(13))
                {
                    cd.Param_O1Value = Convert.ToString(obsValues[13]);
                }

                // Param_O2Value
                if (!reader.IsDBNull(14))
                {
                    cd.Param_O2Value = Convert.ToString(obsValues[14]);
                }

                // Param_O3Value
                if (!reader.IsDBNull(15))
                {
                    cd.Param_O3Value = Convert.ToString(obsValues[15]);
                }

                cdList.Add(cd);
            }

            // Durchlaufe jede Inspektion
            foreach (var cds in cdList.GroupBy(t => t.InspectionKey).ToList())
            {
                // Durchlaufe alle Start-CD...
                int sequenceNumber = sequenceStartNumber;
                // Starts are numbered one after another in observation order within each
                // inspection, beginning at SEQUENCESTART; for example, with SEQUENCESTART=1,
                // starts at order 2 and 9 get sequences 1 and 2.
                foreach (var startCD in cds.Where(t => t.IsStart).OrderBy(t => t.ObservationOrder).ToList())
                {
                    // Finde entsprechenden End-CD
                    var endCD = cds.FirstOrDefault(t => t.Number == startCD.Number && t.IsEnd);
                    bool hasEnd = endCD != null;

                    // Finde entsprechende Change-CD
                    List<ContDefectData> changeCDs = cds.Where(t => t.Number == startCD.Number && t.IsChange).OrderBy(t => t.ObservationOrder).ToList();

                    // Position auf Schadensabfolge
                    startCD.SequenceNumber = sequenceNumber;
                    startCD.DistanceInCD = 0;
                    // Every member of a sequence gets the start's distance as StartDistance, and
                    // the end's distance as EndDistance when an end exists.
                    startCD.StartDistance = startCD.ObservationDistance;
                    if (hasEnd)
                    {
                        startCD.EndDistance = endCD.ObservationDistance;
                    }

                    // State
                    startCD.HasStart = true;
                    startCD.HasChange = changeCDs.Count > 0;
                    startCD.HasEnd = hasEnd;

                    // Durchlaufe alle Change-CD...
                    foreach (var changeCD in changeCDs)
                    {
                        changeCD.SequenceNumber = sequenceNumber;
                        changeCD.StartDistance = startCD.ObservationDistance;
                        if (hasEnd)
                        {
                            changeCD.EndDistance = endCD.ObservationDistance;
                        }
                        // The offset is measured from the start; for example, a start at 12.0 and
                        // a change at 15.5 give 3.5.
                        changeCD.DistanceInCD = changeCD.ObservationDistance - startCD.ObservationDistance;

                        // State
                        changeCD.HasStart = true;
                        changeCD.HasChange = true;
                        changeCD.HasEnd = hasEnd;
                    }

                    // Länge?
                    double length = 0;
                    if (changeCDs.Count > 0)
                    {
                        double? cdLength = changeCDs.Where(t => t.DistanceInCD.HasValue).Max(t => t.DistanceInCD.Value);
                        length = cdLength.HasValue ? (double)cdLength : length;
                    }

                    if (hasEnd)
                    {
                        endCD.SequenceNumber = sequenceNumber;
                        endCD.StartDistance = startCD.ObservationDistance;
                        if (hasEnd)
                        {
                            endCD.EndDistance = endCD.ObservationDistance;
                        }
                        endCD.DistanceInCD = endCD.ObservationDistance - startCD.ObservationDistance;

                        double? distanceInCD = endCD.DistanceInCD;
                        length = distanceInCD > length ? (double)distanceInCD : length;

                        // State
                        endCD.HasStart = true;
                        endCD.HasChange = changeCDs.Count > 0;
                        endCD.HasEnd = true;

                        // Länge?
                        endCD.Length = endCD.DistanceInCD;
                    }

                    startCD.Length = length;
                    changeCDs.ForEach(t => t.Length = length);

                    sequenceNumber++;
                }

                //
                // Identifiziere das die OpCode gleich ist
                // Identifiziere das die Clock gleich ist
                // Identifiziere das die Quantitäten gleich sind
                //
                foreach (var cdsBySequenceNumber in cds.GroupBy(t => t.SequenceNumber).ToList())
                {
                    var cdBySeqs = cdsBySequenceNumber.OrderBy(t => t.ObservationOrder).ToList();
                    for (int i = 1; i < cdBySeqs.Count; i++)
                    {
                        ContDefectData cdPrev = cdBySeqs[i - 1];
                        ContDefectData cdCurr = cdBySeqs[i];

                        cdCurr.IsOpCodeChange = !cdCurr.Param_OpCode.Equals(cdPrev.Param_OpCode);
                        cdCurr.IsClockPosChange = !cdCurr.Param_ClockPos1.Equals(cdPrev.Param_ClockPos1) ||
                            !cdCurr.Param_ClockPos2.Equals(cdPrev.Param_ClockPos2);
                        cdCurr.IsQuantChange = !cdCurr.Param_O1Value.Equals(cdPrev.Param_O1Value) ||
                            !cdCurr.Param_O2Value.Equals(cdPrev.Param_O2Value) ||
                            !cdCurr.Param_O3Value.Equals(cdPrev.Param_O3Value) ||
                            !cdCurr.Param_Q1Value.Equals(cdPrev.Param_Q1Value) ||
                            !cdCurr.Param_Q2Value.Equals(cdPrev.Param_Q2Value) ||
                            !cdCurr.Param_Q3Value.Equals(cdPrev.Param_Q3Value);
                    }
                }
            }



            // Names come from dataRecord.Fields, not from the reader, and each one is mapped to a
            // property with GetPropertyIndex. A name that matches no property gives index -1, so
            // its slot receives null.
            if (firstRunOnScope)
            {
                for (int i = 0; i < dataRecord.FieldCount; i++)
                {
                    m_fields.Add(dataRecord.Fields[i]);
                }
            }

            // Only the first buffered row whose value at KeyConnectFieldId equals the observation
            // key is filled. Here that index points into the buffered row, unlike the general
            // path. The key is a boxed Guid, so that column must hold Guid values for Equals to
            // match.
            foreach (var obsCD in cdList)
            {
                Object[] obsValue = m_valueRows.FirstOrDefault(t => t[dataRecord.KeyConnectFieldId].Equals(obsCD.ObservationKey));
                if (obsValue != null)
                {
                    Object[] cdValues = new Object[dataRecord.FieldCount];

                    for (int i = 0; i < dataRecord.FieldCount; i++)
                    {
                        cdValues[i] = obsCD.GetPropertyValue(ContDefectData.GetPropertyIndex(dataRecord.Fields[i]));
                    }

                    Array.Copy(cdValues, 0, obsValue, dataRecord.ResultValueStartIndex, cdValues.Length);
                }
            }
        }

        private string AppendDataRecord_CD_GetParameter(string parameters, string parameter)
        {
            // Splits "KEY=value;KEY=value" on semicolons and skips sections without '='. Keys are
            // trimmed and compared case-insensitively, the value is everything after the first '='
            // trimmed, and the first matching section wins.
            string value = CD_PARAM_UNSPECIFIED;

            foreach (string section in parameters.Split(';'))
            {
                if (!string.IsNullOrEmpty(section) && section.Contains("="))
                {
                    string sectionKey = section.Substring(0, section.IndexOf("=")).Trim().ToUpperInvariant();
                    string sectionValue = section.Substring(section.IndexOf("=") + 1).Trim();

                    if (sectionKey == parameter.ToUpperInvariant())
                    {
                        value = sectionValue;
                        break;
                    }
                }
            }

            // SEQUENCESTART always comes back as whole-number text, "1" when missing or not
            // parseable, so the caller's Convert.ToInt32 always gets a number.
            if (parameter == "SEQUENCESTART")
            {
                int sequenceStart = 1;
                if (!Int32.TryParse(value, out sequenceStart))
                {
                    sequenceStart = 1;
                }

                value = sequenceStart.ToString();
            }

            return value;
        }

        /// <summary>
        /// Unboxes the current row's value. Any exception, such as DBNull, a stored type other than
        /// T (an int read through GetInt64, say), no current row or a bad index, is caught and
        /// default(T) is returned; GetInt32 on a null column therefore gives 0.
        /// </summary>
        private T GetValue<T>(int i)
        {
            T rv = default(T);
            try
            {
                rv = (T)m_row[i];
            }
            catch
            {

            }
            return rv;
        }

        private T GetValue<T>(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            throw new NotImplementedException();
        }

        private T GetValue<T>(int i, long fieldOffset, char[] buffer, int bufferoffset, int length)
        {
            throw new NotImplementedException();
        }

        #region IDataReader Members

        public object this[int i]
        {
            get { throw new NotImplementedException(); }
        }

        public object this[string name]
        {
            get { throw new NotImplementedException(); }
        }

        public int Depth
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsClosed
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Reports the number of buffered rows.
        /// </summary>
        public int RecordsAffected
        {
            get { return m_valueRows.Count; }
        }

        public int FieldCount
        {
            get { return m_fields.Count; }
        }

        /// <summary>
        /// Buffered data stays in place until Dispose clears both lists.
        /// </summary>
        public void Close()
        {

        }

        public void Dispose()
        {
            m_fields.Clear();
            m_valueRows.Clear();
        }

        public IDataReader GetData(int i)
        {
            throw new NotImplementedException();
        }

        public string GetDataTypeName(int i)
        {
            throw new NotImplementedException();
        }

        public Type GetFieldType(int i)
        {
            throw new NotImplementedException();
        }

        public string GetName(int i)
        {
            return m_fields[i];
        }

        public int GetOrdinal(string name)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSchemaTable()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Copies at most values.Length entries of the current row. Rows can be longer than
        /// FieldCount while reserved slots are still unnamed. Read must have returned true first,
        /// since m_row is null before that.
        /// </summary>
        public int GetValues(object[] values)
        {
            int count = m_row.Length;
            if (values.Length < count)
            {
                count = values.Length;
            }

            Array.Copy(m_row, values, count);
            return count;
        }

        public bool IsDBNull(int i)
        {
            return m_row[i] == DBNull.Value;
        }

        public bool NextResult()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The cursor advances before the check, so the first call returns row 0; past the end the
        /// cursor keeps growing and every further call returns false.
        /// </summary>
        public bool Read()
        {
            m_currentRow++;

            if (m_currentRow > m_valueRows.Count)
            {
                return false;
            }

            m_row = m_valueRows[m_currentRow - 1];

            return true;
        }

        #endregion

        #region IDataRecord Members

        public bool GetBoolean(int i)
        {
            return GetValue<Boolean>(i);
        }

        public byte GetByte(int i)
        {
            return GetValue<Byte>(i);
        }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            return GetValue<Int64>(i, fieldOffset, buffer, bufferoffset, length);
        }

        public char GetChar(int i)
        {
            return GetValue<Char>(i);
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            return GetValue<Int64>(i, fieldoffset, buffer, bufferoffset, length);
        }

        public DateTime GetDateTime(int i)
        {
            return GetValue<DateTime>(i);
        }

        public decimal GetDecimal(int i)
        {
            return GetValue<Decimal>(i);
        }

        public double GetDouble(int i)
        {
            return GetValue<Double>(i);
        }

        public float GetFloat(int i)
        {
            return GetValue<float>(i);
        }

        public Guid GetGuid(int i)
        {
            return GetValue<Guid>(i);
        }

        public short GetInt16(int i)
        {
            return GetValue<Int16>(i);
        }

        public int GetInt32(int i)
        {
            return GetValue<Int32>(i);
        }

        public long GetInt64(int i)
        {
            return GetValue<Int64>(i);
        }

        public string GetString(int i)
        {
            return GetValue<string>(i);
        }

        public object GetValue(int i)
        {
            return GetValue<Object>(i);
        }

        #endregion
    }

    /// <summary>
    /// Holds one observation's parsed values together with the sequence data derived in
    /// AppendDataRecord_CD. Its properties can be fetched by index or by column name so they can be
    /// copied into result rows.
    /// </summary>
    public class ContDefectData
    {
        // zu validierende Tabelle muss so enden, damit die Spezialdaten richtig gemappt werden können
        public const string TABLE_IDENTIFIER = "~CD";

        // OBS~CD_...
        public const int PROPERTY_COUNT = 19;
        /// <summary>
        /// Each index must match both the position of its name in ALL_PROPERTIES and the case in
        /// GetPropertyValue; for example, index 12 is "OBS~CD_PK" and returns ObservationKey.
        /// </summary>
        public const int PROPERTY_INDEX_SequenceNumber = 0;
        public const int PROPERTY_INDEX_Number = 1;
        public const int PROPERTY_INDEX_IsStart = 2;
        public const int PROPERTY_INDEX_IsChange = 3;
        public const int PROPERTY_INDEX_IsEnd = 4;
        public const int PROPERTY_INDEX_HasStart = 5;
        public const int PROPERTY_INDEX_HasChange = 6;
        public const int PROPERTY_INDEX_HasEnd = 7;
        public const int PROPERTY_INDEX_StartDistance = 8;
        public const int PROPERTY_INDEX_DistanceInCD = 9;
        public const int PROPERTY_INDEX_EndDistance = 10;
        public const int PROPERTY_INDEX_Length = 11;
        public const int PROPERTY_INDEX_ObservationKey = 12;
        public const int PROPERTY_INDEX_IsInvalid = 13;
        public const int PROPERTY_INDEX_IsInSequence = 14;
        public const int PROPERTY_INDEX_IsOpCodeChange = 15;
        public const int PROPERTY_INDEX_IsClockPosChange = 16;
        public const int PROPERTY_INDEX_IsQuantChange = 17;
        public const int PROPERTY_INDEX_IsAnyChange = 18;

        #region IDataReader Hilfsfunktion

        /// <summary>
        /// An index outside ALL_PROPERTIES gives an empty string.
        /// </summary>
        public static string GetPropertyName(int i)
        {
            if (i < 0 || i > ALL_PROPERTIES.Length - 1)
            {
                return string.Empty;
            }

            return ALL_PROPERTIES[i];
        }

        /// <summary>
        /// Tries an exact match first, then a case-insensitive one, and returns -1 when neither is
        /// found.
        /// </summary>
        public static int GetPropertyIndex(string name)
        {
            int rv = -1;
            if (ALL_PROPERTIES.Contains(name))
            {
                rv = ALL_PROPERTIES.ToList().IndexOf(name);
            }
            else
            {
                for (int i = 0; i < ALL_PROPERTIES.Length; i++)
                {
                    if (ALL_PROPERTIES[i].ToUpperInvariant() == name.ToUpperInvariant())
                    {
                        rv = i;
                        break;
                    }
                }
            }
            return rv;
        }

        /// <summary>
        /// Values come back boxed; a nullable property without a value, or an index with no case
        /// such as -1, gives null.
        /// </summary>
        public object GetPropertyValue(int i)
        {
            object rv = null;

            switch (i)
            {
                case PROPERTY_INDEX_SequenceNumber:
                    rv = SequenceNumber;
                    break;
                case PROPERTY_INDEX_Number:
                    rv = Number;
                    break;
                case PROPERTY_INDEX_IsStart:
                    rv = IsStart;
                    break;
                case PROPERTY_INDEX_IsChange:
                    rv = IsChange;
                    break;
                case PROPERTY_INDEX_IsEnd:
                    rv = IsEnd;
                    break;
                case PROPERTY_INDEX_HasStart:
                    rv = HasStart;
                    break;
                case PROPERTY_INDEX_HasChange:
                    rv = HasChange;
                    break;
                case PROPERTY_INDEX_HasEnd:
                    rv = HasEnd;
                    break;
                case PROPERTY_INDEX_StartDistance:
                    rv = StartDistance;
                    break;
                case PROPERTY_INDEX_DistanceInCD:
                    rv = DistanceInCD;
                    break;
                case PROPERTY_INDEX_EndDistance:
                    rv = EndDistance;
                    break;
                case PROPERTY_INDEX_Length:
                    rv = Length;
                    break;
                case PROPERTY_INDEX_ObservationKey:
                    rv = ObservationKey;
                    break;
                case PROPERTY_INDEX_IsInvalid:
                    rv = IsInvalid;
                    break;
                case PROPERTY_INDEX_IsInSequence:
                    rv = IsInSequence;
                    break;
                case PROPERTY_INDEX_IsOpCodeChange:
                    rv = IsOpCodeChange;
                    break;
                case PROPERTY_INDEX_IsClockPosChange:
                    rv = IsClockPosChange;
                    break;
                case PROPERTY_INDEX_IsQuantChange:
                    rv = IsQuantChange;
                    break;
                case PROPERTY_INDEX_IsAnyChange:
                    rv = IsAnyChange;
                    break;
                default:
                    break;
            }

            return rv;
        }

        #endregion

        public bool IsOpCodeChange { get; set; }
        public bool IsClockPosChange { get; set; }
        public bool IsQuantChange { get; set; }
        public bool IsAnyChange
        {
            get
            {
                return IsOpCodeChange || IsClockPosChange || IsQuantChange;
            }
        }

        /// <summary>
        /// The seven string parameters share one backing array, and their getters turn null into an
        /// empty string, so the Equals calls in the change detection always have an object to call
        /// on.
        /// </summary>
        private string[] m_paramValues = new string[7];
        public string Param_OpCode { get => m_paramValues[0] ?? string.Empty; set => m_paramValues[0] = value; }
        public int? Param_ClockPos1 { get; set; }
        public int? Param_ClockPos2 { get; set; }
        public decimal? Param_C1Value { get; set; }
        public decimal? Param_C2Value { get; set; }
        public string Param_Q1Value { get => m_paramValues[1] ?? string.Empty; set => m_paramValues[1] = value; }
        public string Param_Q2Value { get => m_paramValues[2] ?? string.Empty; set => m_paramValues[2] = value; }
        public string Param_Q3Value { get => m_paramValues[3] ?? string.Empty; set => m_paramValues[3] = value; }
        public string Param_O1Value { get => m_paramValues[4] ?? string.Empty; set => m_paramValues[4] = value; }
        public string Param_O2Value { get => m_paramValues[5] ?? string.Empty; set => m_paramValues[5] = value; }
        public string Param_O3Value { get => m_paramValues[6] ?? string.Empty; set => m_paramValues[6] = value; }


        // Observation
        public Guid ObservationKey { get; set; }
        public Guid InspectionKey { get; set; }
        public double ObservationDistance { get; set; }
        public int ObservationOrder { get; set; }

        // Schadensabfolge
        public int SequenceNumber { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// True only when Number parses as an integer equal to the assigned SequenceNumber; for
        /// example, "2" and "02" in sequence 2 are true, while "2a" is false.
        /// </summary>
        public bool IsInSequence
        {
            get
            {
                int value = 0;
                return (Int32.TryParse(Number, out value) && value == SequenceNumber);
            }
        }

        // CD Status
        public bool IsStart { get; set; }
        public bool IsChange { get; set; }
        public bool IsEnd { get; set; }
        /// <summary>
        /// True when the observation code matched none of the three identifiers.
        /// </summary>
        public bool IsInvalid { get { return !IsStart && !IsChange && !IsEnd; } }

        /// <summary>
        /// These are set for each member of a sequence found from a start, and stay false for
        /// observations no start reaches.
        /// </summary>
        public bool HasStart { get; set; }
        public bool HasChange { get; set; }
        public bool HasEnd { get; set; }

        // Position
        public double? StartDistance { get; set; }
        public double? DistanceInCD { get; set; }
        public double? EndDistance { get; set; }
        public double? Length { get; set; }

        /// <summary>
        /// Column names accepted in dataRecord.Fields; a name's position here is its property
        /// index.
        /// </summary>
        public static string[] ALL_PROPERTIES = new string[]
        {
            "OBS~CD_SequenceNumber", "OBS~CD_Number",
            "OBS~CD_IsStart", "OBS~CD_IsChange", "OBS~CD_IsEnd",
            "OBS~CD_HasStart", "OBS~CD_HasChange", "OBS~CD_HasEnd",
            "OBS~CD_StartDistance", "OBS~CD_DistanceInCD", "OBS~CD_EndDistance", "OBS~CD_Length",
            "OBS~CD_PK",
            "OBS~CD_IsInvalid",
            "OBS~CD_IsInSequence",
            "OBS~CD_IsOpCodeChange", "OBS~CD_IsClockPosChange", "OBS~CD_IsQuantChange", "OBS~CD_IsAnyChange",
        };
    }
}
