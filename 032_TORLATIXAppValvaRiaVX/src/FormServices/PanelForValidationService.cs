/*
 * Builds validation rule file names and configuration keys from the current catalog, and finds
 * rule files under DataRoot\Common\DataValidator, both by the Validation_*.xml pattern and from
 * extensions.lst. It also stores the chosen file per catalog and template in the local project
 * configuration, and turns a validation result into summary tables and an Excel log. The standard
 * key becomes the file name, while the setting key is the configuration entry that
 * SaveSelectedValidationFile writes and that FindDefaultValidationFileIndex and
 * GetDefaultValidationFilePath read back. WriteLogToExcelFile calls the two table generators and
 * writes their output into a two-sheet workbook. The class has no fields and reads everything from
 * the static application and current project objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataValidator.WCBased;
using TORLATIX.ValvaRia.Standards;
using global::ValvaRia.ExcelExtensions;
using Infragistics.Documents.Excel;
using DataTable = System.Data.DataTable;
using Workbook = Infragistics.Documents.Excel.Workbook;
using TORLATIX.Core.Extensions;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.FormServices
{
    /// <summary>
    /// Service per logica condivisa panel validazione (FormValidator / FormValidatorSummary / FormValidatorFacilities):
    /// gestione file regole, gating licenze, summary con filtri
    /// </summary>
    /// <remarks>
    /// Service per logica condivisa panel validazione: gestione file regole, gating licenze, summary con filtri
    /// </remarks>
    class PanelForValidationService
    {
        /// <summary>
        /// Holds no state, so instances are interchangeable; every method reads the shared
        /// application and project objects directly.
        /// </summary>
        public PanelForValidationService()
        {
        }

        /// <summary>
        /// Restituisce la chiave standard per la validazione
        /// </summary>
        /// <param name="currentCatalog"></param>
        /// <param name="baseObjectType"></param>
        /// <param name="isJobPosOnly"></param>
        /// <param name="skipObjectType"></param>
        /// <returns></returns>
        public string GetValidationStandardKey(CatalogHelper currentCatalog,
                                               SewerItemType baseObjectType,
                                               bool isJobPosOnly,
                                               bool skipObjectType = false)
        {
            // A null catalog yields an empty key rather than throwing.
            string standardKey = string.Empty;
            if (currentCatalog == null) return standardKey;

            // With catalog parts B, C, K, L and O, the key is "B_C_K_L_O"; skipObjectType drops
            // the trailing "_O" so that one key covers every object type of the standard.
            if (skipObjectType)
                standardKey = $"{currentCatalog.Catalog.BaseType}_{currentCatalog.Catalog.CustomType}_{currentCatalog.Catalog.Country}_{currentCatalog.Catalog.Language}";
            else standardKey = $"{currentCatalog.Catalog.BaseType}_{currentCatalog.Catalog.CustomType}_{currentCatalog.Catalog.Country}_{currentCatalog.Catalog.Language}_{currentCatalog.Catalog.ObjectType}";

            // Appends the current user's level, so level 3 gives "B_C_K_L_O_JOBPOS_USERLEVEL3" and
            // each user level resolves to its own rule file.
            if (isJobPosOnly)
                standardKey += $"_JOBPOS_USERLEVEL{TORLATIXCommon.Application.CurrentUser.UserLevel}";
            return standardKey;
        }

        /// <summary>
        /// Restituisce la chiave del validator
        /// </summary>
        /// <param name="currentCatalog"></param>
        /// <param name="baseObjectType"></param>
        /// <returns></returns>
        public string GetValidatorSettingKey(CatalogHelper currentCatalog,
                                             SewerItemType baseObjectType)
        {
            // The setting key has the form "{catalog guid}|{template id}", so the same catalog
            // used with another template gets a separate stored selection.
            if (currentCatalog == null) return string.Empty;

            //settingKey = $"{catalogKey}|{templateId}"
            Guid? catalogKey = currentCatalog.Catalog.Key;
            // A catalog without a key gives an empty setting key, the same result as a null
            // catalog.
            if (catalogKey == null) return string.Empty;

            // Only section, lateral and node types map to a template of the current project; any
            // other type falls through to the empty string below.
            switch (baseObjectType)
            {
                case SewerItemType.kSEWERITEM_SECTION:
                    return $"{catalogKey}|{WCProject.CurrentProject.CurrentTemplateSection.Id}";
                case SewerItemType.kSEWERITEM_LATERAL:
                    return $"{catalogKey}|{WCProject.CurrentProject.CurrentTemplateLateral.Id}";
                case SewerItemType.kSEWERITEM_NODE:
                    return $"{catalogKey}|{WCProject.CurrentProject.CurrentTemplateNode.Id}";
            }
            return string.Empty;
        }

        /// <summary>
        /// Restituisce il path del file di default per la validazione
        /// </summary>
        /// <param name="currentCatalog"></param>
        /// <param name="baseObjectType"></param>
        /// <param name="isJobPosOnly"></param>
        /// <returns></returns>
        public string GetValidationFile(CatalogHelper currentCatalog,
                                        SewerItemType baseObjectType,
                                        bool isJobPosOnly)
        {
            // Builds only the expected path and does not check that the file exists;
            // IsValidationFileAvailable adds that check.
            string filePath;
            if (currentCatalog == null)
            {
                // Without a catalog, the shared fallback name is used directly.
                filePath = "default.xml";
            }
            else //costruisco prefisso standard file
            {
                // Always uses the full key including the object type, for example
                // "Validation_B_C_K_L_O.xml", or "Validation_B_C_K_L_O_JOBPOS_USERLEVEL3.xml" for
                // job-position-only use.
                filePath = $"Validation_{GetValidationStandardKey(currentCatalog, baseObjectType, isJobPosOnly, skipObjectType: false)}.xml";
            }

            // Every rule file, standard or default, is resolved under
            // DataRoot\Common\DataValidator.
            filePath = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common\\DataValidator", filePath);
            return filePath;
        }

        /// <summary>
        /// Verifica se il file di validazione associato è disponibile
        /// </summary>
        /// <param name="currentCatalog"></param>
        /// <param name="baseObjectType"></param>
        /// <param name="isJobPosOnly"></param>
        /// <returns></returns>
        public bool IsValidationFileAvailable(CatalogHelper currentCatalog,
                                              SewerItemType baseObjectType,
                                              bool isJobPosOnly)
        {
            // Returns true when either the standard-specific file or default.xml exists, so a
            // missing specific file is not reported as unavailable while the default is present.
            string currentFile = GetValidationFile(currentCatalog, baseObjectType, isJobPosOnly);
            if (!File.Exists(currentFile))
                currentFile = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common\\DataValidator", "default.xml");
            return File.Exists(currentFile);
        }

        /// <summary>
        /// Salva la configurazione del file di validazione e aggiorna la queue
        /// </summary>
        /// <param name="validationFileName"></param>
        /// <param name="currentCatalog"></param>
        /// <param name="baseObjectType"></param>
        /// <param name="boolLoadingValidationFiles"></param>
        /// <param name="skipSaveValidationFileName"></param>
        public void SaveSelectedValidationFile(string validationFileName,
                                               CatalogHelper currentCatalog,
                                               SewerItemType baseObjectType,
                                               bool boolLoadingValidationFiles,
                                               string skipSaveValidationFileName)
        {
            // Nothing is written while the loading flag is true.
            if (boolLoadingValidationFiles) return;
            // A name equal to the skip name, compared with EqualsCaseLess, is not saved again and
            // does not restart validation.
            if (!string.IsNullOrEmpty(skipSaveValidationFileName) &&
                validationFileName.EqualsCaseLess(skipSaveValidationFileName))
                return;

            // When the setting key is empty, this call still runs with that empty key.
            string settingKey = GetValidatorSettingKey(currentCatalog, baseObjectType);
            // Stored in section "[Validator]" at LOCALPROJECT level; the readers append ".xml" to
            // this value, so it is expected to be a file name without extension.
            TORLATIXCommon.Application.Configuration.Set("[Validator]", settingKey, ConfigControl.LOCALPROJECT, validationFileName);

            //aggiorno la queue
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Net.Enums.Modules.ADVANCED_DATA_VALIDATION).Value == Net.Enums.LicResult.VALID &&
                ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Net.Enums.Modules.DATA_VALIDATION).Value == Net.Enums.LicResult.VALID)
            {
                // The queue refresh and the background restart happen only when both the advanced
                // and the basic data validation modules report VALID; otherwise only the setting
                // changes.
                ValidationHelper.RefreshValidationQueueOnAllTabs();
                ValidationHelper.StartBackgroundValidation();
            }
        }

        /// <summary>
        /// Restituisce la lista dei validation file disponibili
        /// </summary>
        /// <param name="limitToStandard"></param>
        /// <returns></returns>
        public List<ValidationFile> GetValidationFiles(string limitToStandard)
        {
            // Only the empty string disables filtering; any other value is matched as a
            // case-insensitive substring.
            bool all = limitToStandard == "";
            List<ValidationFile> files = new List<ValidationFile>();
            string dataRootValidator = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common\\DataValidator");
            //integrato con GDF: leggo tutti i file Validation_*
            IEnumerable<ValidationFile> validationFiles = Directory.EnumerateFileSystemEntries(dataRootValidator, "Validation_*.xml")
                                                                   .Where(filePath => all || filePath.ContainsCaseLess(limitToStandard))
                                                                   .Select(filePath => new ValidationFile(filePath));
            // Pattern-matched files come first, and the filter is tested against the full path
            // returned by EnumerateFileSystemEntries, not only the file name.
            files.AddRange(validationFiles);

            //e anche quelli dichiarati in extensions.lst
            string extensionsPath = Path.Combine(dataRootValidator, "extensions.lst");
            // Each line of extensions.lst is trimmed and read as a path; blank lines and paths to
            // missing files are skipped silently.
            if (File.Exists(extensionsPath))
                using (StreamReader sr = new StreamReader(extensionsPath))
                    while (!sr.EndOfStream)
                    {
                        bool add = true;
                        string filePath = sr.ReadLine().Trim();
                        if (filePath != "" && File.Exists(filePath))
                        {
                            // With a filter set, an extension is added only if its root element is
                            // wcvalidationextension and the first basedon inside the first
                            // settings element contains the filter, ignoring case; for example
                            // basedon "ABC_DEF" with filter "abc" is added.
                            if (limitToStandard != "")
                            {
                                add = false;
                                //e controllo lo standard supportato
                                XmlDocument doc = new XmlDocument();
                                // XmlDocument.Load throws on malformed XML, and that exception
                                // leaves GetValidationFiles without returning a partial list.
                                doc.Load(filePath);
                                if (doc.DocumentElement.Name == "wcvalidationextension" && doc.DocumentElement.GetElementsByTagName("settings").Count > 0)
                                {
                                    XmlElement settings = doc.DocumentElement.GetElementsByTagName("settings")[0] as XmlElement;
                                    if (settings != null && settings.GetElementsByTagName("basedon").Count > 0)
                                    {
                                        XmlElement basedOn = settings.GetElementsByTagName("basedon")[0] as XmlElement;
                                        if (basedOn != null && basedOn.InnerText.ToUpperInvariant().Contains(limitToStandard.ToUpperInvariant()))
                                            add = true;
                                    }
                                }
                            }
                            if (add)
                                files.Add(new ValidationFile(filePath));
                        }
                    }
            // Extension files follow the pattern files in their order in extensions.lst;
            // duplicates are not removed.
            return files;
        }

        /// <summary>
        /// Restituisce l'indice del file di default per la validazione
        /// </summary>
        /// <param name="files"></param>
        /// <param name="settingKey"></param>
        /// <param name="dataRoot"></param>
        /// <returns></returns>
        public int FindDefaultValidationFileIndex(IList<ValidationFile> files,
                                                  string settingKey,
                                                  string dataRoot)
        {
            //ricerco il file di default
            string defaultFile = TORLATIXCommon.Application.Configuration.Get("[Validator]", settingKey).FirstOrDefault()?.ToString() ?? string.Empty;
            // The first stored value for the setting key is the file name, or empty when nothing
            // is stored; the ".xml" suffix is added here.
            string defaultFilePath = Path.Combine(dataRoot, "Common\\DataValidator", defaultFile + ".xml");
            // The stored file must still exist on disk before the list is searched, so a stale
            // setting behaves like no setting.
            if (!string.IsNullOrEmpty(defaultFile) && File.Exists(defaultFilePath))
            {
                // Matching uses ValidationFile.Name with case-sensitive equality, and the first
                // match wins.
                for (int i = 0; i < files.Count; i++)
                    if (files[i].Name == defaultFile) return i;
                // -2 means the stored file exists but is not among the given files; -1 below means
                // nothing usable is stored, so callers can tell the two cases apart.
                return -2;
            }
            return -1;
        }

        /// <summary>
        /// Restituisce il path del file di default per la validazione
        /// </summary>
        /// <param name="settingKey"></param>
        /// <param name="dataRoot"></param>
        /// <returns></returns>
        public string GetDefaultValidationFilePath(string settingKey,
                                                   string dataRoot)
        {
            // Uses the same lookup as FindDefaultValidationFileIndex but returns the full path
            // instead of an index, and null in both failure cases.
            string defaultFile = TORLATIXCommon.Application.Configuration.Get("[Validator]", settingKey).FirstOrDefault()?.ToString() ?? string.Empty;
            if (string.IsNullOrEmpty(defaultFile))
                return null;
            string defaultFilePath = Path.Combine(dataRoot, "Common\\DataValidator", defaultFile + ".xml");
            if (!File.Exists(defaultFilePath))
                return null;
            return defaultFilePath;
        }

        /// <summary>
        /// Restituisce l'indice del file di validazione associato ad uno standard
        /// </summary>
        /// <param name="files"></param>
        /// <param name="searchedFilePart"></param>
        /// <returns></returns>
        public int FindValidationFileIndexByStandardKey(IList<ValidationFile> files,
                                                        string searchedFilePart)
        {
            // Prova prima cercare per il file specifico dello standard
            for (int i = 0; i < files.Count; i++)
                if (files[i].File.ContainsCaseLess(searchedFilePart))
                    return i;
            // Each file's File value is searched in list order for the given fragment with
            // ContainsCaseLess; the first hit wins, so a short fragment can match an earlier,
            // longer standard name; -1 means no match.
            return -1;
        }

        /// <summary>
        /// Genera la tabella riassuntiva delle regole di validazione
        /// </summary>
        /// <param name="currentDS"></param>
        /// <param name="validationDef"></param>
        /// <returns></returns>
        public DataTable GenerateRulesValidationSummary(DatasetResult currentDS,
                                                        Definition validationDef)
        {
            // Column names are shared by the table layout and the row assignments below, and they
            // become the Excel headers.
            const string columnRuleId = "Rule ID";
            const string columnType = "Type";
            const string columnStatus = "Status";
            const string columnFailText = "Fail Text";
            const string columnFailedCount = "No. Failed";

            DataTable tbl = new DataTable("Summary");
            // Rule ID is typed int so that the final OrderBy can read it with Field<int>.
            tbl.Columns.Add(columnRuleId, typeof(int));
            tbl.Columns.Add(columnType);
            tbl.Columns.Add(columnStatus);
            tbl.Columns.Add(columnFailText);
            tbl.Columns.Add(columnFailedCount, typeof(int));

            // Tracks the rule ids already written so that each rule appears once.
            HashSet<int> ruleIdsInResult = new HashSet<int>();
            // Rules present in the result come first and carry their real failure count;
            // critical-error rules are left out, and the status is always Enabled.
            foreach (var r in currentDS.Rules.Where(i => !i.IsCriticalError))
            {
                var row = tbl.NewRow();
                row[columnRuleId] = r.Id;
                row[columnType] = r.IsError ? "Error" : "Warning";
                row[columnStatus] = "Enabled";
                row[columnFailText] = r.FailureText;
                // The count is stored as a string in an int column; DataTable converts it back to
                // int on assignment.
                row[columnFailedCount] = r.FailureCount.ToString();
                tbl.Rows.Add(row);

                ruleIdsInResult.Add(r.Id);
            }

            // Rules defined but absent from the result are added with a count of 0 and a status
            // from IsDeactivated; for example, result rules 5 and 2 plus definition rules 2 and 7
            // give rows 2, 5 and 7, with 7 at 0.
            foreach (var r in validationDef.AllRules())
            {
                if (!ruleIdsInResult.Contains(r.Id))
                {
                    var row = tbl.NewRow();
                    row[columnRuleId] = r.Id;
                    row[columnType] = r.IsFailureError ? "Error" : "Warning";
                    row[columnStatus] = r.IsDeactivated ? "Disabled" : "Enabled";
                    row[columnFailText] = r.FailureText;
                    row[columnFailedCount] = 0;
                    tbl.Rows.Add(row);

                    // Adding the id here also prevents duplicates when the definition lists the
                    // same id twice.
                    ruleIdsInResult.Add(r.Id);
                }
            }

            // Rows are returned sorted by ascending rule id; CopyToDataTable throws
            // InvalidOperationException when no row was added at all.
            return tbl.AsEnumerable().OrderBy(r => r.Field<int>(columnRuleId)).CopyToDataTable();
        }

        /// <summary>
        /// Genera la tabella riassuntiva delle regole di validazione fallite
        /// </summary>
        /// <param name="currentDS"></param>
        /// <param name="failErrMainCount"></param>
        /// <param name="failWarnMainCount"></param>
        /// <param name="failErrSubCount"></param>
        /// <param name="failWarnSubCount"></param>
        /// <returns></returns>
        public DataTable GenerateRuleFailsValidationResult(DatasetResult currentDS,
                                                           out int failErrMainCount,
                                                           out int failWarnMainCount,
                                                           out int failErrSubCount,
                                                           out int failWarnSubCount)
        {
            const string columnSectionNumber = "Section Number";
            const string columnKey = "Key";
            const string columnInspectionNumber = "Inspection Number";
            const string columnDate = "Date";
            const string columnTime = "Time";
            const string columnType = "Type";
            const string columnRuleId = "Rule ID";
            const string columnRuleDescr = "Rule Description";
            const string columnFailText = "Fail Text";
            const string columnObsNo = "Obs Number";
            const string columnObsCode = "Obs Code";
            const string columnObsDistance = "Obs Distance";

            DataTable tbl = new DataTable("Summary");
            tbl.Columns.Add(columnSectionNumber, typeof(int));
            tbl.Columns.Add(columnKey);
            tbl.Columns.Add(columnInspectionNumber, typeof(int));
            tbl.Columns.Add(columnDate);
            tbl.Columns.Add(columnTime);
            tbl.Columns.Add(columnType);
            tbl.Columns.Add(columnRuleId, typeof(int));
            tbl.Columns.Add(columnRuleDescr);
            tbl.Columns.Add(columnFailText);
            tbl.Columns.Add(columnObsNo, typeof(int));
            tbl.Columns.Add(columnObsCode);
            tbl.Columns.Add(columnObsDistance, typeof(decimal));

            // Out parameters must be assigned before any path returns, including when there are no
            // main objects.
            failErrMainCount = 0;
            failWarnMainCount = 0;
            failErrSubCount = 0;
            failWarnSubCount = 0;

            foreach (var mainObject in currentDS.MainObjects)
            {
                // The main error count starts from the object's whole FailureCount, and each
                // listed non-critical warning below moves one unit to warnings; for example,
                // FailureCount 4 with one warning row gives 3 errors and 1 warning.
                failErrMainCount += mainObject.FailureCount;
                foreach (var failure in mainObject.GetFailuresRows())
                {
                    // Only non-critical failures not tied to a sub-object become main rows; their
                    // observation columns stay DBNull.
                    if (!failure.RulesRow.IsCriticalError && failure.SubObjectsRow == null)
                    {
                        var row = tbl.NewRow();
                        row[columnSectionNumber] = mainObject.SecLatNodNo;
                        row[columnInspectionNumber] = mainObject.InspectionNo;
                        row[columnKey] = mainObject.SecLatNodeKey;
                        // The date uses the current culture's short date pattern, and the time
                        // uses 24-hour format.
                        row[columnDate] = mainObject.TimeStamp.ToString("d");
                        row[columnTime] = mainObject.TimeStamp.ToString("HH:mm:ss");
                        row[columnRuleId] = failure.RuleId;
                        row[columnRuleDescr] = failure.RulesRow.Description;
                        row[columnFailText] = failure.RulesRow.FailureText ?? "";
                        row[columnType] = failure.RulesRow.IsError ? "Error" : "Warning";
                        if (!failure.RulesRow.IsError)
                        {
                            failErrMainCount -= 1;
                            failWarnMainCount += 1;
                        }

                        tbl.Rows.Add(row);
                    }
                }

                // Sub-object failures are counted the same way, and each row repeats the parent's
                // number, key and timestamp plus the observation number, code and distance.
                foreach (var failSub in mainObject.GetSubObjectsRows())
                {
                    failErrSubCount += failSub.FailureCount;
                    foreach (var failure in failSub.GetFailuresRows())
                    {
                        // Unlike main rows, the only filter here is the critical-error flag.
                        if (!failure.RulesRow.IsCriticalError)
                        {
                            var row = tbl.NewRow();
                            row[columnSectionNumber] = mainObject.SecLatNodNo;
                            row[columnInspectionNumber] = mainObject.InspectionNo;
                            row[columnKey] = mainObject.SecLatNodeKey;
                            row[columnDate] = mainObject.TimeStamp.ToString("d");
                            row[columnTime] = mainObject.TimeStamp.ToString("HH:mm:ss");
                            row[columnRuleId] = failure.RuleId;
                            row[columnObsNo] = failSub.ObsNo;
                            row[columnObsCode] = failSub.ObsCode;
                            row[columnObsDistance] = failSub.ObsDistance;
                            row[columnRuleDescr] = failure.RulesRow.Description;
                            row[columnFailText] = failure.RulesRow.FailureText ?? "";
                            row[columnType] = failure.RulesRow.IsError ? "Error" : "Warning";
                            tbl.Rows.Add(row);
                            if (!failure.RulesRow.IsError)
                            {
                                failErrSubCount -= 1;
                                failWarnSubCount += 1;
                            }
                        }
                    }
                }
            }

            // Rows follow the order of main objects, then the main failures, then the sub-objects;
            // the table is not sorted.
            return tbl;
        }

        /// <summary>
        /// Genera un file Excel con il log di validazione
        /// </summary>
        /// <param name="currentDS"></param>
        /// <param name="validationDef"></param>
        /// <returns></returns>
        public string WriteLogToExcelFile(DatasetResult currentDS,
                                          Definition validationDef)
        {
            // The Docu folder under the project's misc path is created on first use.
            DirectoryInfo docsPath = new DirectoryInfo(Path.Combine(WCProject.CurrentProject.Directory.MiscPath, "Docu"));
            if (!docsPath.Exists)
                docsPath.Create();

            //completo con la data
            string filename = "VX_DVM_";
            // The name takes the form "VX_DVM_<project key>_MM-dd-yyyy_HH-mm.xlsx", with illegal
            // file-name characters in the key replaced.
            filename += WCProject.CurrentProject.ThisProject.PRJ_Key.ReplaceIllegalFileNameCharacters();
            filename += string.Format("_{0:MM-dd-yyyy_HH-mm}", DateTime.Now);
            filename += ".xlsx";
            FileInfo reportingFile = new FileInfo(Path.Combine(docsPath.FullName, filename));
            // The name has minute resolution, so a second export in the same minute deletes and
            // replaces the earlier file.
            if (reportingFile.Exists) reportingFile.Delete();

            // Both tables are built before the workbook, and the failure table also fills the four
            // counters shown in the header.
            System.Data.DataTable summTable = GenerateRulesValidationSummary(currentDS, validationDef);
            int failErrMainCount;
            int failWarnMainCount;
            int failErrSubCount;
            int failWarnSubCount;
            System.Data.DataTable failTable = GenerateRuleFailsValidationResult(
                currentDS,
                out failErrMainCount,
                out failWarnMainCount,
                out failErrSubCount,
                out failWarnSubCount);

            Workbook wb = new Workbook();
            Worksheet wsS = wb.Worksheets.Add("Summary");
            int rowIndex = 0;
            // The title and ten labelled rows take rows 0 to 10, leaving rowIndex at 11;
            // ++rowIndex makes it 12, so row 11 stays blank and the rule summary starts at row 12.
            wsS.SetValue("ValvaRia VX - Data Validation", rowIndex++, 0)
                .SetValueInRow(rowIndex++, new object[] { "VX Version:", TORLATIXCommon.Application.Version })
                .SetValueInRow(rowIndex++, new object[] { "Project Name:", WCProject.CurrentProject.ThisProject.PRJ_Key })
                .SetValueInRow(rowIndex++, new object[] { "Validation File:", Path.GetFileName(validationDef.ValidationFile) })
                .SetValueInRow(rowIndex++, new object[] { "Validation Date:", DateTime.Now.ToString("M/d/yyyy") })
                .SetValueInRow(rowIndex++, new object[] { "Validation Time:", DateTime.Now.ToString("HH:mm") })
                .SetValueInRow(rowIndex++, new object[] { "No. Inspections:", currentDS.Tables["MainObjects"].Rows.Count })
                .SetValueInRow(rowIndex++, new object[] { "Inspection Errors:", failErrMainCount })
                .SetValueInRow(rowIndex++, new object[] { "Inspection Warnings:", failWarnMainCount })
                .SetValueInRow(rowIndex++, new object[] { "Observation Errors:", failErrSubCount })
                .SetValueInRow(rowIndex++, new object[] { "Observation Warnings:", failWarnSubCount })
                .InsertDataTable(summTable, ++rowIndex, 0)
                .AutoFitWithColumn(0, summTable.Columns.Count);

            // The failure rows go on a second sheet starting at the top-left cell, without a
            // header block.
            Worksheet wsR = wb.Worksheets.Add("Result");
            wsR.InsertDataTable(failTable, 0, 0)
               .AutoFitWithColumn(0, failTable.Columns.Count);

            // The format is set to Excel 2007 before saving so the output matches the .xlsx
            // extension.
            wb.SetCurrentFormat(WorkbookFormat.Excel2007);
            wb.Save(reportingFile.FullName);
            // The full path is returned so that callers can open or report the created file.
            return reportingFile.FullName;
        }
    }
}
