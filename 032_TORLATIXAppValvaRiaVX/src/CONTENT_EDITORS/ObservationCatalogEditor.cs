/*
 * Copies the observation catalog between the editor's catalog DataSet (CatalogBase) and an
 * external DataSet, table by table, and keeps the editor's panels sized to their splitters.
 * ExportTable reads rows from CatalogBase, leaves out rows flagged as deleted, encrypts selected
 * text columns and trims values to fit the target columns. ImportCatalog clears the editor and
 * then calls ImportTable for a fixed sequence of tables. ImportTable repairs older COL data types,
 * decrypts the same text columns and writes each row into CatalogBase, after which ImportCatalog
 * refreshes the version fields, grids, statistics and flags. Progress and errors are never shown
 * here; they are raised to subscribers of OnUpdateProgress and OnError.
 */
#region Usings

using TORLATIX.ValvaRia.Standards;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.UI;
using Infragistics.Win.SpellChecker;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using static TORLATIX.ValvaRia.CONTENT_EDITORS.BaseCatalogEditor;
using static TORLATIX.ValvaRia.CONTENT_EDITORS.CatalogEditor;
using Color = System.Drawing.Color;

#endregion

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : UserControl
    {
        #region Export & Import

        /// <summary>
        /// Copies the rows of one table from CatalogBase into the table of the same name in
        /// targetDataSet and reports in count how many rows were added. Only columns that the
        /// target table defines are copied. The method returns false if any value, row or the whole
        /// table raised an unexpected exception, but it keeps going after per-value and per-row
        /// errors, so a false result can still come with a partly filled table.
        /// </summary>
        bool ExportTable(DataSet targetDataSet, string table, bool encrypt, out int count, string sourceSort = null)
        {
            // Starts as true and is only ever cleared, so one failing value is enough to make the
            // whole table report failure.
            bool success = true;
            count = 0;
            // Resets the subscriber's progress display for this table to zero before any rows are
            // read.
            ShowProgress(table, 0);
            try
            {
                DataTable targetTable = targetDataSet.Tables[table];
                // Zielspalten mit DataType speichern
                var cols = targetTable.Columns.Cast<DataColumn>().ToArray();
                // A target table with no columns is left empty, and the method still reports
                // success.
                if (cols.Length > 0)
                {
                    // Fülle alle Zeilen die nicht "_Deleted" gesetzt haben.
                    string filter = null;
                    // The filter is built from the first target column's prefix up to and
                    // including its first underscore. For example, a first column "PARAM_ID" gives
                    // "(PARAM_Deleted Is Null)". CATVER and CATTRASH get no filter, and nothing is
                    // filtered while deleted rows are being shown in the editor.
                    if (!m_viewDeletedShow)
                        if (!(table == "CATVER" || table == "CATTRASH")) // Cat Version not in Trash
                            filter = $"({cols[0].ColumnName.Substring(0, cols[0].ColumnName.IndexOf('_')+1 )}Deleted Is Null)";

                    // Reads the rows from the editor's own DataSet, not from the target.
                    // sourceSort orders them, and null keeps the table's default order.
                    var sourceRows = ((DataSet)CatalogBase).Tables[table].Select(filter, sourceSort);

                    // Progressbar Schrittzahl
                    int max = sourceRows.Length >= 100 ? sourceRows.Length / 100 : 1;
                    // The progress step is rows/100 when there are at least 100 rows and 1
                    // otherwise. With 1000 rows the reported value rises by one every ten rows and
                    // ends at 100. With 40 rows it rises by one per row.
                    int current = 0;
                    // A row whose first column does not parse as a Guid is skipped but still
                    // advances the progress counter.
                    foreach (DataRow row in sourceRows)
                    {
                        // Skip empty rows
                        if (Guid.TryParse(row[cols[0].ColumnName]?.ToString() ?? "", out Guid val))
                        {
                            // neue Zeile erzeugen
                            DataRow targetRow = targetTable.NewRow();
                            // This inner try covers adding the finished row, so a row rejected by
                            // the target table's constraints is dropped without stopping the
                            // export.
                            try
                            {
                                // Columns are taken from the target table. LIST_Param_REF,
                                // CAT_Check and any column ending in "_Control" are never written,
                                // so they keep the defaults that NewRow gives them.
                                foreach (DataColumn col in cols)
                                {
                                    // An error on a single value is reported and that value is
                                    // left unset, but the row is still added with its other
                                    // columns.
                                    try
                                    {
                                        // der Datentyp soll identisch sein
                                        if (!(col.ColumnName == "LIST_Param_REF" || col.ColumnName == "CAT_Check" || col.ColumnName.EndsWith("_Control")))
                                        {
                                            // The value is read by name from the source row, so
                                            // each target column must also exist in the source
                                            // table. Otherwise the read throws and is reported as
                                            // a value error.
                                            var value = row[col.ColumnName];
                                            // The target column's type picks the conversion below.
                                            // Int64 columns go through ToLong, and string columns
                                            // are cut to MaxLength.
                                            var cType = targetTable.Columns[col.ColumnName].DataType;

                                            // Verschlüsselung bei Bedarf
                                            if (encrypt && value != DBNull.Value)
                                                switch (col.ColumnName.ToUpperInvariant())
                                                {
                                                    // Only the text columns listed here are encrypted,
                                                    // and DBNull values are never encrypted. The
                                                    // comparison ignores case because the column name is
                                                    // upper-cased first.
                                                    case "LIST_DESCRIPTION":
                                                    case "CLASS_ITEM":
                                                    case "CE_OBSTEXT":
                                                    case "BC_OBSTEXT":
                                                    case "LC_CAPTION":
                                                    case "BC_ITEM":
                                                    case "BC_CODE":
                                                    case "CE_ITEM":
                                                    case "CE_CODE":
                                                    case "BC_OBSTEXT2":
                                                    case "CE_OBSTEXT2":
                                                    case "LC_CLASS_ID":
                                                    case "COL_CAPTION":
                                                    case "RAO_FORMULA":
                                                    case "RAV_FORMULA":
                                                    case "RAP_FORMULA":
                                                    case "PARAM_CAPTION":
                                                    case "COL_COLUMN_ID":
                                                    case "PARAM_PREFIX":
                                                    case "PARAM_SUFFIX":
                                                    case "LIST_CAPTION":
                                                    case "RAT_SCORE":
                                                    case "RAT_GRADE":
                                                        // If a column has no MaxLength set, it is -1. The
                                                        // shortening loop is then skipped.
                                                        int l = targetRow.Table.Columns[col.ColumnName].MaxLength;
                                                        // Encrypts the whole plain text first. A null string
                                                        // is encrypted as an empty string.
                                                        var encrypted = CatalogCrypto.EnCrypt(Convert.ToString(value) ?? "");

                                                        // If the ciphertext is longer than the column
                                                        // allows, the plain text is shortened one character
                                                        // at a time and encrypted again each time. For
                                                        // example, with a MaxLength of 40 and a 44-character
                                                        // ciphertext, the loop drops trailing characters
                                                        // until the new ciphertext has 40 characters or
                                                        // fewer. The stored value is therefore still a
                                                        // complete encryption of a shorter text.
                                                        if (l > -1 && encrypted?.Length > l)
                                                            do // Texte kürzen bis der verschlüsselte Wert passt. 
                                                            {
                                                                // Cutting the plain text, not the ciphertext, is
                                                                // what keeps the stored value decryptable.
                                                                value = ((string)value).Substring(0, ((string)value).Length - 1);
                                                                encrypted = CatalogCrypto.EnCrypt((string)value);
                                                            }
                                                            while (encrypted.Length > l);

                                                        // From here on the value is the encrypted string,
                                                        // and it goes through the same type handling as any
                                                        // other value.
                                                        value = encrypted;
                                                        break;
                                                }

                                            // DBNull is kept out of this branch because it cannot
                                            // be converted to a long. It falls through to the
                                            // string test or to the plain assignment.
                                            if (cType == typeof(Int64) && value != DBNull.Value)
                                            {
                                                targetRow[col.ColumnName] = value.ToLong();
                                            }
                                            else if (cType == typeof(string))
                                            {
                                                // This is a second length check for plain strings,
                                                // including encrypted ones that already fit.
                                                // Anything longer than MaxLength is cut to exactly
                                                // MaxLength characters.
                                                if (targetRow.Table.Columns[col.ColumnName].MaxLength > -1 && Convert.ToString(value)?.Length > targetRow.Table.Columns[col.ColumnName].MaxLength)
                                                    targetRow[col.ColumnName] = ((string)value).Substring(0, targetRow.Table.Columns[col.ColumnName].MaxLength);
                                                else
                                                    targetRow[col.ColumnName] = value;
                                            }
                                            else
                                            {
                                                targetRow[col.ColumnName] = value;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Marks the export as failed but goes on with the next
                                        // column of the same row.
                                        success = false;
                                        ShowError(ex, CLASS_NAME, "ExportTable()");
                                    }
                                }

                                // Adding the row can throw a constraint exception, for example a
                                // duplicate key. The catch blocks below then drop the row
                                // silently, and count is not raised.
                                targetTable.Rows.Add(targetRow);

                                // Counts only rows that were actually added to the target table.
                                count++;
                            }
                            catch (InvalidConstraintException)
                            {
                                // No addition due to constraint.
                            }
                            catch (ArgumentException ex) when (ex.Message.IndexOf("MaxLength", StringComparison.OrdinalIgnoreCase) > -1)
                            {
                            }
                            catch (Exception ex)
                            {
                                // Any other failure to add the row marks the export as failed.
                                // Rows rejected by a constraint or by MaxLength are skipped
                                // without changing the result.
                                success = false;
                                ShowError(ex, CLASS_NAME, "ExportTable()");
                            }
                        }
                        // Progress is integer division of the processed rows by the step size
                        // computed above.
                        ShowProgress(table, ++current / max);
                    }
                    // Accepts the rows so they are no longer marked as Added in the target
                    // DataSet.
                    targetTable.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                success = false;
                ShowError(ex, CLASS_NAME, "ExportTable()");
            }
            // Always reports 100 at the end, even after an exception.
            ShowProgress(table, 100);
            return success;
        }

        /// <summary>
        /// Importiert die Katalogstruktur anhand einer gelieferten Datenstruktur.
        /// </summary>
        /// <param name="sourceDataSet"></param>
        /// <returns></returns>
        public bool ImportCatalog(DataSet sourceDataSet, bool decrypt = true, string sourceFilePath = "")
        {
            // Each table that fails to import sets its own bit here. The bits only matter for the
            // result, which is true only when no bit was set.
            int err = 0;

            // If CatalogBase or sourceDataSet is null, nothing is cleared or loaded, and the
            // method returns true.
            if (CatalogBase != null && sourceDataSet != null)
            {
                // neu laden
                ClearEditor();

                // Tables are imported in this fixed order, CATVER and CATALOG first. decrypt is
                // passed by reference, so when a CAT_Check value in CATALOG turns decryption off,
                // that setting applies to every later table and column in this import.
                if (!ImportTable(sourceDataSet, "CATVER", ref decrypt)) err |= 0x00_0001;
                if (!ImportTable(sourceDataSet, "CATALOG", ref decrypt)) err |= 0x00_0004;
                if (!ImportTable(sourceDataSet, "PT", ref decrypt)) err |= 0x00_0008;
                if (!ImportTable(sourceDataSet, "CT", ref decrypt)) err |= 0x00_0010;
                if (!ImportTable(sourceDataSet, "CATPRO", ref decrypt)) err |= 0x00_0020;
                if (!ImportTable(sourceDataSet, "CPX", ref decrypt)) err |= 0x00_0040;
                if (!ImportTable(sourceDataSet, "COLT", ref decrypt)) err |= 0x00_0080;
                if (!ImportTable(sourceDataSet, "DAT", ref decrypt)) err |= 0x00_0100;
                if (!ImportTable(sourceDataSet, "CLASS", ref decrypt)) err |= 0x00_0200;
                if (!ImportTable(sourceDataSet, "BASECODE", ref decrypt)) err |= 0x00_0400;
                // CHAREXT is the only table given a sort, ordering its rows by CE_CharExt_REF
                // before they are added.
                if (!ImportTable(sourceDataSet, "CHAREXT", ref decrypt, "CE_CharExt_REF")) err |= 0x00_0800;
                if (!ImportTable(sourceDataSet, "PARAM", ref decrypt)) err |= 0x00_1000;
                if (!ImportTable(sourceDataSet, "LC", ref decrypt)) err |= 0x00_2000;
                if (!ImportTable(sourceDataSet, "LIST", ref decrypt)) err |= 0x00_4000;
                if (!ImportTable(sourceDataSet, "PARAMX", ref decrypt)) err |= 0x00_8000;
                if (!ImportTable(sourceDataSet, "COL", ref decrypt)) err |= 0x01_0000;
                if (!ImportTable(sourceDataSet, "CLX", ref decrypt)) err |= 0x02_0000;
                if (!ImportTable(sourceDataSet, "RATING", ref decrypt)) err |= 0x04_0000;
                if (!ImportTable(sourceDataSet, "RATOBJ", ref decrypt)) err |= 0x08_0000;
                if (!ImportTable(sourceDataSet, "RATOVR", ref decrypt)) err |= 0x10_0000;
                if (!ImportTable(sourceDataSet, "RATPARAM", ref decrypt)) err |= 0x20_0000;

                // Sends -1 with empty text to the progress subscribers once every table has been
                // processed.
                ShowProgress("", -1);

                // The catalog and profile counts are read into locals that nothing in this method
                // reads afterwards.
                int c1 = CatalogBase.CatalogCount;
                int c2 = CatalogBase.ProfileCount;

                // Assumes the imported CATVER data yields at least one version entry, and uses the
                // first one for the info fields below.
                CatalogVersion cv = CatalogBase.Version()[0];

                // Shows where the data came from, the schema file path and the version details in
                // the editor's info fields.
                textFileName.Text = sourceFilePath;
                textSchemaFileName.Text = Path.Combine(CatalogBase.SchemaPath, CatalogBase.DefaultSchema);
                textSchemaVersion.Text = cv.Version;
                textSchemaDate.Text = cv.Date.ToShortDateString();
                if (!String.IsNullOrEmpty(cv.Memo))
                    textSchemaMemo.Text = cv.Memo.Replace("\n", Environment.NewLine);

                // Refreshes the dependent parameter and profile data, the selected tab, the
                // catalog grid, the formula columns, the statistics, and the log and trash
                // bindings, in that order, now that every table is loaded.
                AppendPARAM(true);
                AppendCATPRO();
                tabCatalog_SelectedIndexChanged(tabCatalog, new EventArgs());
                editorCatalog.Requery(null);
                m_catalogCols[8].Input.ExpandBitMask(false); // COL_DataType
                SwitchFormulaColumns();
                Statistics();
                BindLogAndTrash();
                m_loadFromXML = true;
                CatalogLoaded = true;
            }

            // The tables and the UI stay loaded even when this returns false, and the editor is
            // still marked as loaded.
            return (err == 0);
        }

        /// <summary>
        /// Copies every row of one table from sourceDataSet into the matching table of CatalogBase.
        /// A source that lacks the table is skipped and counts as success. The method returns false
        /// after any reported value or table error, and the rows read before the error are kept.
        /// </summary>
        bool ImportTable(DataSet sourceDataSet, string table, ref bool decrypt, string sourceSort = null)
        {
            bool success = true;
            ShowProgress(table, 0);
            try
            {
                // A missing source table is not an error, so older files without newer tables
                // still import.
                if (sourceDataSet.Tables.Contains(table))
                {
                    // Progressbar Schrittzahl
                    DataTable sourceTable = sourceDataSet.Tables[table];
                    // The sort is only used when the source table has a CE_CharExt_REF column, so
                    // passing sourceSort with any other table has no effect.
                    bool haveLogs = sourceTable.Columns.Contains("CE_CharExt_REF");
                    DataTable targetTable = ((DataSet)CatalogBase).Tables[table];
                    var columns = sourceTable.Columns.Cast<DataColumn>().ToArray();
                    // Reads all rows with no filter. Rows marked as deleted are imported as well.
                    var sourceRows = sourceTable.Select(null, haveLogs ? sourceSort : null);

                    // Progress uses the same rows/100 step as the export. With 500 rows, one unit
                    // is reported every five rows.
                    int max = sourceRows.Length >= 100 ? sourceRows.Length / 100 : 1;
                    int current = 0;
                    // Rows whose first source column does not parse as a Guid are skipped but
                    // still counted for progress.
                    foreach (DataRow row in sourceRows)
                    {
                        // Skip empty rows
                        if (Guid.TryParse(row[columns[0].ColumnName]?.ToString() ?? "", out Guid val))
                        {
                            // Null for old data types fix
                            if (row.Table.TableName == "COL")
                            {
                                // Only COL rows are repaired here. A blank data type or one of the
                                // listed unknown markers is treated as a text column, but only
                                // when COL_Length holds a value.
                                string type = row.Field<string>("COL_DataType");
                                if (String.IsNullOrWhiteSpace(type) 
                                    || type.Equals("UKN", StringComparison.OrdinalIgnoreCase) 
                                    || type.Equals("UNK", StringComparison.OrdinalIgnoreCase) 
                                    || type.Equals("Unknown", StringComparison.OrdinalIgnoreCase)) {
                                    // For such rows the type becomes TXT and the range, step and
                                    // precision fields are cleared, since those belong to numeric
                                    // types.
                                    if (!row.IsNull("COL_Length")) {
                                        row.SetField<string>("COL_DataType", "TXT");
                                        row.SetField("COL_RangeFrom", (decimal?)null);
                                        row.SetField("COL_RangeTo", (decimal?)null);
                                        row.SetField("COL_Steps", (decimal?)null);
                                        row.SetField("COL_Precision", (int?)null);
                                        // The repair is written into the caller's source row and
                                        // accepted there, so the source DataSet is changed too.
                                        row.AcceptChanges();
                                    }
                                }
                                else if (type.Equals("SYS", StringComparison.OrdinalIgnoreCase)) {
                                    // SYS columns that have a length keep their type, but their
                                    // numeric range, step and precision fields are cleared in the
                                    // same way.
                                    if (!row.IsNull("COL_Length")) {
                                        row.SetField("COL_RangeFrom", (decimal?)null);
                                        row.SetField("COL_RangeTo", (decimal?)null);
                                        row.SetField("COL_Steps", (decimal?)null);
                                        row.SetField("COL_Precision", (int?)null);
                                        row.AcceptChanges();
                                    }
                                }
                            }

                            // neue Zeile erzeugen
                            DataRow targetRow = targetTable.NewRow();
                            // Columns are taken from the source table. Source columns that the
                            // target does not have are passed over, and target columns that the
                            // source does not have keep the defaults from NewRow.
                            foreach (DataColumn col in columns)
                            {
                                Type cType;

                                // Source columns that do not exist in the target table get
                                // typeof(object). Such columns are not written below.
                                if (targetTable.Columns.Contains(col.ColumnName))
                                    cType = targetTable.Columns[col.ColumnName].DataType;
                                else
                                    cType = typeof(object); // ignorieren

                                // An error on one value is reported and only that value is left
                                // unset. The row is still added.
                                try
                                {
                                    // der Datentyp soll identisch sein
                                    if (!(col.ColumnName == "LIST_Param_REF"))
                                    {
                                        // CAT_Check is never copied. It is only checked for a
                                        // value starting with "CPX=", which turns decryption off
                                        // through the ref parameter. That affects the columns
                                        // after it in this row and everything imported later.
                                        if (col.ColumnName == "CAT_Check")
                                        {
                                            var checkValue = row[col.ColumnName];
                                            if ((checkValue?.ToString() ?? "").StartsWith("CPX="))
                                                // Sonderzeichen in den kryptischen Texten können den Import blockieren
                                                decrypt = false;
                                        }
                                        else if (targetTable.Columns.Contains(col.ColumnName))
                                        {
                                            // Only columns that exist in the target are written,
                                            // so typeof(object) columns never reach this point.
                                            var value = row[col.ColumnName];

                                            // migration fix
                                            if (cType == typeof(decimal)) {    // migration fix
                                                // A decimal target first takes the value as it is.
                                                // If that assignment throws, the value is converted
                                                // with ToDecimal(4, Decimal.Zero) and the conversion
                                                // is stored instead.
                                                try {
                                                    targetRow[col.ColumnName] = value;
                                                }
                                                catch {
                                                    targetRow[col.ColumnName] = value.ToDecimal(4, Decimal.Zero);
                                                }
                                                // Decimal columns skip the decryption and the final
                                                // assignment below, because their value has already
                                                // been written.
                                                continue;
                                            }

                                            // Jetzt die DecrrypFunktion für alle Einträge
                                            if (decrypt && value != DBNull.Value)
                                                switch (col.ColumnName.ToUpperInvariant())
                                                {
                                                    // These are the same text columns that the export
                                                    // encrypts, and each is decrypted here when decrypt
                                                    // is still true. DBNull values are passed through
                                                    // without decryption.
                                                    case "CLASS_ITEM":
                                                    case "CE_OBSTEXT":
                                                    case "BC_OBSTEXT":
                                                    case "LC_CAPTION":
                                                    case "BC_ITEM":
                                                    case "BC_CODE":
                                                    case "CE_ITEM":
                                                    case "CE_CODE":
                                                    case "BC_OBSTEXT2":
                                                    case "CE_OBSTEXT2":
                                                    case "LC_CLASS_ID":
                                                    case "COL_CAPTION":
                                                    case "RAO_FORMULA":
                                                    case "RAV_FORMULA":
                                                    case "RAP_FORMULA":
                                                    case "PARAM_CAPTION":
                                                    case "COL_COLUMN_ID":
                                                    case "PARAM_PREFIX":
                                                    case "PARAM_SUFFIX":
                                                    case "LIST_CAPTION":
                                                    case "LIST_DESCRIPTION":
                                                    case "RAT_SCORE":
                                                    case "RAT_GRADE":
                                                        // Entschlüsselung bei Bedarf
                                                        value = CatalogCrypto.DeCrypt(Convert.ToString(value) ?? "");
                                                        break;
                                                }

                                            // Ready
                                            targetRow[col.ColumnName] = value;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    success = false;
                                    ShowError(ex, CLASS_NAME, "ImportTable()");
                                }
                            }
                            
                            // Unlike the export, this add is not wrapped per row. A constraint
                            // error here ends the whole table through the outer catch, and the
                            // rows added before it stay in the target.
                            targetTable.Rows.Add(targetRow);
                        }
                        // Progress uses the same integer division as the export.
                        ShowProgress(table, ++current / max);
                    }
                    // Accepts the imported rows so that the newly loaded catalog starts without
                    // pending changes.
                    targetTable.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                success = false;
                ShowError(ex, CLASS_NAME, "ImportTable()");
            }
            ShowProgress(table, 100);
            return success;
        }

        #endregion

        #region Logging and Error Handling

        /// <summary>
        /// indirektes Aufrufen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="text"></param>
        /// <param name="option"></param>
        void ShowProgress(object sender, string text, Color foreColor, FontStyle style, int option)
        {
            // Of its arguments, only the text and option are passed on. The sender, colour and
            // font style are ignored.
            if (OnUpdateProgress != null)
                OnUpdateProgress.Invoke(this, text, option);
        }

        /// <summary>
        /// direktes Aufrufen
        /// </summary>
        /// <param name="text"></param>
        /// <param name="value"></param>
        void ShowProgress(string text, int value)
        {
            // With no subscriber attached, the progress update is dropped.
            if (OnUpdateProgress != null)
                OnUpdateProgress(this, text, value);
        }

        void ShowError(Exception error, string module, string method)
        {
            // Errors are only surfaced through the OnError event. If nothing is subscribed, an
            // exception caught elsewhere in this class disappears without a trace.
            if (OnError != null)
                OnError(this, error, module, method);
        }

        /// <summary>
        /// Writes one line to the protocol writer and flushes it at once, so each line is on disk
        /// even if a later step fails. Without a writer the text is discarded.
        /// </summary>
        void WriteProtocoll(string text)
        {
            // With no protocol writer set, the call is a no-op.
            if (m_textWriter != null)
            {
                m_textWriter.WriteLine(text);
                m_textWriter.Flush();
            }
        }

        #endregion

        #region small functions

        /// <summary>
        /// Changes the window title only when this control sits directly in a Form. When a catalog
        /// is current, it also reloads m_currentStyle from CAT_Style.
        /// </summary>
        void SetTitleAndStyle()
        {
            if (this.Parent is Form)
            {
                string s = "";
                // The title gets " - " plus the catalog description, and also " / " plus the
                // profile format when a profile is current.
                if (m_currentCatalog != null)
                {
                    m_currentStyle = m_currentCatalog["CAT_Style"].ToLong();
                    s += " - " + m_currentCatalog["CAT_Description"];
                    if (m_currentProfile != null)
                        s += " / " + m_currentProfile["PRO_Format"];
                }
                (this.Parent as Form).Text = "New Catalog Editor - [Version 2.0.0.45]" + s;
            }
        }

        /// <summary>
        /// Returns local time, not UTC.
        /// </summary>
        DateTime TimeStamp()
        {
            return DateTime.Now;
        }

        #endregion

        /// <summary>
        /// The info panel width is a quarter of the catalog splitter's width plus the
        /// COL_LISTCLASS_REF offset.
        /// </summary>
        void splitCatalog_Resize(object sender, EventArgs e)
        {
            int l = splitCatalog.Width / 4;
            panelInfo1.Width = l + COL_LISTCLASS_REF; // equal to Catalog with group
            panelInfo1.Width = l + COL_LISTCLASS_REF;
        }

        /// <summary>
        /// Any manual splitter move resets the observation layout mode to 0, which gives equal
        /// widths.
        /// </summary>
        private void splitObservation_SplitterMoved(object sender, SplitterEventArgs e)
        {
            m_editorObsSize = 0;
            SizeObservationTab();
        }

        /// <summary>
        /// Sets the base-code and two extension editors from a quarter of Panel1's width, according
        /// to m_editorObsSize. Mode 0 or any unlisted value gives all three a quarter each. Modes
        /// 2, 3 and 4 give one of them twice that width and the other two half of it. Mode 1
        /// shrinks all three to half. For example, with a Panel1 width of 800, w is 200, and mode 2
        /// makes the base-code editor 400 wide and the two extension editors 100 each.
        /// </summary>
        void SizeObservationTab()
        {
            int w = splitObservation.Panel1.Width / 4;
            // Layout is suspended while the widths change so the panel lays itself out only once,
            // on ResumeLayout.
            splitObservation.Panel1.SuspendLayout();
            // vorher ClassEditor soll Rest füllen
            editorObsClass.Dock = DockStyle.None;
            // The class editor is undocked here so that the docked editors can be resized first.
            // It is set back to Fill below so that it takes whatever width is left.
            if (m_editorObsSize == 1)
            {
                editorObsBC.Width = w / 2;
                editorObsExt1.Width = w / 2;
                editorObsExt2.Width = w / 2;
            }
            else if (m_editorObsSize == 2)
            {
                editorObsBC.Width = w * 2;
                editorObsExt1.Width = w / 2;
                editorObsExt2.Width = w / 2;
            }
            else if (m_editorObsSize == 3)
            {
                editorObsBC.Width = w / 2;
                editorObsExt1.Width = w * 2;
                editorObsExt2.Width = w / 2;
            }
            else if (m_editorObsSize == 4)
            {
                editorObsBC.Width = w / 2;
                editorObsExt1.Width = w / 2;
                editorObsExt2.Width = w * 2;
            }
            else
            {
                editorObsBC.Width = w;
                editorObsExt1.Width = w;
                editorObsExt2.Width = w;
            }

            // vorher ClassEditor soll Rest füllen
            editorObsClass.Dock = DockStyle.Fill;

            splitObservation.Panel1.ResumeLayout(true);
        }

        /// <summary>
        /// Moving the scoring splitter resets the rating layout mode to 0, which gives equal
        /// widths.
        /// </summary>
        private void splitScoring_SplitterMoved(object sender, SplitterEventArgs e)
        {
            m_editorRatSize = 0;
            SizeScoreTab();
        }

        /// <summary>
        /// Works like the observation sizing, but on Panel2 of the scoring splitter. The object,
        /// override and parameter rating editors get w, w/2 or w*2 depending on m_editorRatSize,
        /// and the rating editor fills the rest.
        /// </summary>
        void SizeScoreTab()
        {
            int w = splitScoring.Panel2.Width / 4;
            splitScoring.Panel2.SuspendLayout();
            // vorher ClassEditor soll Rest füllen
            editorRating.Dock = DockStyle.None;
            if (m_editorRatSize == 1)
            {
                editorRatObj.Width = w / 2;
                editorRatOvr.Width = w / 2;
                editorRatParam.Width = w / 2;
            }
            else if (m_editorRatSize == 2)
            {
                editorRatObj.Width = w * 2;
                editorRatOvr.Width = w / 2;
                editorRatParam.Width = w / 2;
            }
            else if (m_editorRatSize == 3)
            {
                editorRatObj.Width = w / 2;
                editorRatOvr.Width = w * 2;
                editorRatParam.Width = w / 2;
            }
            else if (m_editorRatSize == 4)
            {
                editorRatObj.Width = w / 2;
                editorRatOvr.Width = w / 2;
                editorRatParam.Width = w * 2;
            }
            else
            {
                editorRatObj.Width = w;
                editorRatOvr.Width = w;
                editorRatParam.Width = w;
            }
            // vorher ClassEditor soll Rest füllen
            editorRating.Dock = DockStyle.Fill;

            splitScoring.Panel2.ResumeLayout(true);
        }

        /// <summary>
        /// Moving the profile splitter resets the profile layout mode to 0, which is the default
        /// split.
        /// </summary>
        private void splitProfile_SplitterMoved(object sender, SplitterEventArgs e)
        {
            m_editorProfileSize = 0;
            SizeProfileTab();
        }

        /// <summary>
        /// w is a third of the column splitter's width. With a width of 900, w is 300. Mode 1 then
        /// puts the splitter at 750 and makes the data editor 600 wide. Mode 2 also puts the
        /// splitter at 750 but makes the data editor 150 wide. Mode 3 only moves the splitter, to
        /// 300, and leaves the data editor's width unchanged. Any other mode puts the splitter at
        /// 600 and makes the data editor 300 wide.
        /// </summary>
        void SizeProfileTab()
        {
            int w = splitProfileColumn.Width / 3;
            splitProfile.SuspendLayout();
            // Datentabelle ist weniger wichtig
            if (m_editorProfileSize == 1)
            {
                splitProfileColumn.SplitterDistance = (int)(w * 2.5);
                editorDAT.Width = (w * 2);
            }
            else if (m_editorProfileSize == 2)
            {
                splitProfileColumn.SplitterDistance = (int)(w * 2.5);
                editorDAT.Width = (w / 2);
            }
            else if (m_editorProfileSize == 3)
            {
                splitProfileColumn.SplitterDistance = (w);
            }
            else
            {
                splitProfileColumn.SplitterDistance = (w * 2);
                editorDAT.Width = (w);
            }

            splitProfile.ResumeLayout(true);
        }

        /// <summary>
        /// Moving the rehabilitation splitter resets its layout mode to 0, which gives equal
        /// widths.
        /// </summary>
        private void splittRehabilitation_SplitterMoved(object sender, SplitterEventArgs e)
        {
            m_editorRehabSize = 0;
            SizeRehabilitationTab();
        }

        /// <summary>
        /// w is a third of Panel2's width. Depending on m_editorRehabSize, the defect and
        /// cost-position editors each get w, or one gets w*2 while the other gets w/2. Mode 1
        /// shrinks both to w/2.
        /// </summary>
        void SizeRehabilitationTab()
        {
            int w = splittRehabilitation.Panel2.Width / 3;
            splittRehabilitation.SuspendLayout();
            // Datentabelle ist weniger wichtig
            if (m_editorRehabSize == 1)
            {
                editorDefect.Width = (w / 2);
                editorCostPos.Width = (w / 2);
            }
            else if (m_editorRehabSize == 2)
            {
                editorDefect.Width = (w / 2);
                editorCostPos.Width = (w * 2);
            }
            else if (m_editorRehabSize == 3)
            {
                editorDefect.Width = (w * 2);
                editorCostPos.Width = (w / 2);
            }
            else
            {
                editorDefect.Width = (w);
                editorCostPos.Width = (w);
            }

            splittRehabilitation.ResumeLayout(true);
        }


        /// <summary>
        /// Builds the selection list for the PX_COLUMN_ID parameter column only once. While
        /// m_listColumnID is not null, later calls change nothing, so newly added COL entries only
        /// appear after the list has been reset to null.
        /// </summary>
        void PopulateColumnIdList()
        {
            if (m_listColumnID == null)
            {
                // The first entry is an empty item, so the column can also be left without a
                // value.
                m_listColumnID = new List<AdvancedItem>()
                {
                    new AdvancedItem(new[] {""},"")
                };

                DataTable dt = ((DataSet)CatalogBase).Tables["COL"];
                // Only COL rows not marked as deleted are used, sorted by COL_Column_ID. An ID is
                // skipped when the list's Contains check reports it as already present.
                var existingCols = dt.Select("(COL_Deleted Is Null)","COL_Column_ID");
                foreach (DataRow row in existingCols)
                {
                    var colID = row.Field<string>("COL_Column_ID");
                    AdvancedItem item = new AdvancedItem(new []{colID},colID);
                    if (!m_listColumnID.Contains(item))
                        m_listColumnID.Add(item);
                }

                // Add columns used in observation tables
                // For all existing observation types in XMI including module-added types
                _columnIdSpecs = CatalogColumnIdHelper.GenerateColumnIdsForObservationFields(
                    m_currentCatalog.Field<string>("CAT_ObjectType"));
                // The IDs generated for the current catalog's object type are appended without the
                // Contains check used above. This step needs m_currentCatalog to be set.
                m_listColumnID.AddRange(_columnIdSpecs.Select(t =>
                    new AdvancedItem(new[] {t.ColumnId}, (object)t.ColumnId)));

                // Attaches the finished list as the choices of the column-ID column in the
                // parameter grid.
                CatalogColumn c = m_paramXCols[PX_COLUMN_ID];
                c.ListItems = m_listColumnID;
            }
        }
    }
}
