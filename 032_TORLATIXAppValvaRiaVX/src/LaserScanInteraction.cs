/*
 * Launches an external laser-scan application for the observation selected in the active form, and
 * first writes the settings it needs. StartInterface stops the other scan interfaces and finds the
 * observation's video clip through GetClip. It then resolves the diameter and video folder and
 * tags the clip's index file with a laser type, chosen by DetectSpiralloIndex and CheckRecords.
 * Next it writes unit, paths, diameter, manhole names and report header fields into the
 * "LaserScan" configuration. FillHeaderAndContractor sets the static m_printSettings only while it
 * runs, so the template helpers at the end of the class work only inside that call. After the
 * process starts, P_OutputDataReceived reacts to its first output line.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.LaserScan.Reporting;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using ValvaRiaCommon = TORLATIX.ValvaRia.ValvaRiaCommon;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Holds only static members, so all state is in the two static fields and a later launch
    /// replaces what an earlier one stored.
    /// </summary>
    public class LaserScanInteraction
    {
        /// <summary>
        /// Print settings of the report built in FillHeaderAndContractor: set near its start, reset
        /// to null at its end, and read by GetTemplateValueByKey, GetFieldValueByREF and
        /// GetTemplateCaption, which need it to be non-null.
        /// </summary>
        private static TORLATIX.ValvaRia.Reporting.Base.PrintSettings m_printSettings;
        /// <summary>
        /// Scope passed to Translation.Msg for the message texts of this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.LaserScanInteraction";

        /// <summary>
        /// Process most recently started by StartInterface; each new launch overwrites it, and
        /// P_OutputDataReceived unsubscribes from it and disposes it.
        /// </summary>
        private static Process m_laserScanProcess;

        /// <summary>
        /// Returns the file name of the first multimedia record with type "CLI" and no deletion
        /// mark that points at the observation's OBS_PK, or null when there is none. SECOBS
        /// observations are searched in SECOBSMM; any other entity type is searched in NODOBSMM.
        /// </summary>
        private static string GetClip(EntityObject curObs)
        {
            {
                string clipName = null;

                // clipName is assigned inside the lambda and read once ExecuteAction has returned.
                WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                {
                    Guid obsId = (Guid)curObs.GetValue("OBS_PK");

                    if (curObs is TORLATIX.ValvaRia.Data.EF.SECOBS)
                    {
                        clipName = context.SECOBSMM.FirstOrDefault(obsMM => ((obsMM.OMM_Observation_FK == obsId) && ((obsMM.OMM_Type == "CLI") && (obsMM.OMM_Deleted == null))))?.OMM_FileName;
                    }
                    else
                    {
                        clipName = context.NODOBSMM.FirstOrDefault(obsMM => ((obsMM.OMM_Observation_FK == obsId) && ((obsMM.OMM_Type == "CLI") && (obsMM.OMM_Deleted == null))))?.OMM_FileName;
                    }
                });

                return clipName;
            }
        }

        /// <summary>
        /// Other scan interfaces are stopped before anything is checked. After that, a missing
        /// executable, project, observation form, observation, clip, video folder or resolved file
        /// path each end the call, the executable and clip cases with a message box.
        /// </summary>
        public static void StartInterface()
        {
            ScanExInteraction.StopInterface();

            CleverscanInteraction.EnsureCleverScanStopped();

            string noVideo = Translation.Msg(CLASS_NAME, "LaserScan_NoVideo", "Laser scan is only available on observation with a video attached");
            string noDiameter = Translation.Msg(CLASS_NAME, "LaserScan_NoDiameter", "Laser scan is only available on observation with a diameter attached");
            string fileFullName = string.Empty;
            string innerDiameter = string.Empty;
            string processFullName = Path.Combine(TORLATIXCommon.Application.Environment.ProgramRoot, "LaserScan", "TORLATIX.LaserScan.App.exe");
            string startParams = string.Empty;
            // A DataViewer license adds "-viewer", and "-checkDiameter" is always appended, giving
            // "-viewer -checkDiameter" or just "-checkDiameter".
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode == LicMode.DataViewer)
            {
                startParams = "-viewer";
            }
            startParams = AddParameters(startParams, "checkDiameter");
            if (!File.Exists(processFullName))
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "LaserScan_Run", "Laser Scan is not installed correctly: ") + processFullName, TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            if (WCProject.CurrentProject == null)
            {
                return;
            }
            var activeFormModel = FormBase.ActiveForm.Model as IObservationObjectModel;
            if (activeFormModel == null)
            {
                return;
            }

            EntityObject curObs = activeFormModel.CurrentObservation;
            if (curObs == null)
            {
                return;
            }
            // A null name means the observation has no clip record, so the user gets the noVideo
            // warning and nothing is launched.
            string clipName = GetClip(curObs);
            if (clipName == null)
            {
                VXMessageBox.Show(noVideo, TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            bool isLazerScan = false;
            string videoProjectPath = "";
            decimal? diameter = null;
            // Section observations take the diameter from the current section's OBJ_Size1 and use
            // the section video folder. Node observations use the active node's OBJ_Size1 and the
            // node video folder. Any other type leaves videoProjectPath empty, which returns at
            // the next check.
            if (curObs is SECOBS)
            {
                SECOBS sectionObs = curObs as SECOBS;
                isLazerScan = sectionObs.V_OBS_LaserScan;
                diameter = ((ISectionObjectModel)activeFormModel).CurrentSection?.OBJ_Size1;
                videoProjectPath = WCProject.CurrentProject.Directory.VideoSecPath;
            }
            if (curObs is NODOBS)
            {
                NODOBS nodeObs = curObs as NODOBS;
                isLazerScan = nodeObs.V_OBS_LaserScan;
                diameter = (FormBase.ActiveForm.CurrentMainObject as NODE).OBJ_Size1;
                videoProjectPath = WCProject.CurrentProject.Directory.VideoNodPath;

            }
            if (videoProjectPath == "")
            {
                return;
            }

            // The video path is resolved when the key mode is Viewer or when the observation
            // carries the laser-scan flag. Otherwise fileFullName stays empty and the method
            // returns below.
            if (Net.Net.VXKeyMode == LicMode.Viewer || !(Net.Net.VXKeyMode == LicMode.Viewer) && isLazerScan)
            {
                if (diameter.HasValue)
                {
                    // The diameter is formatted with no decimals, e.g. 150.6 becomes "151", which
                    // is later turned into the integer 151 for ExpectedInnerDiameterMM.
                    innerDiameter = $"{diameter:0}";
                }
                fileFullName = Path.Combine(videoProjectPath, clipName);
            }

            if (string.IsNullOrWhiteSpace(fileFullName))
            {
                return;
            }
            // The index file shares the clip's name up to the first dot in the file name, in the
            // clip's folder.
            string videoIndexFileName = Path.Combine(Path.GetDirectoryName(fileFullName), Path.GetFileName(fileFullName).Split('.')[0] + ".txt");
            // Getting here without the flag is only possible in Viewer key mode; in that case the
            // observation is registered as a new laser scan together with its index file path.
            if (!isLazerScan)
            {
                WCProject.CurrentProject.SaveNewLaserScan(curObs, videoIndexFileName);
            }
            // SpiralloCam is written only when the LaserSpiral_Index module checks as Valid and
            // the index data pass DetectSpiralloIndex. Otherwise the LaserType already in the file
            // is written back, or WindowCam when the key is absent.
            clsConfiguration videoIndexFile = new clsConfiguration(videoIndexFileName);
            if (ValvaRiaCommon.Application.Environment.CurrentLicense?.CheckModule(Modules.LaserSpiral_Index)?.Value == LicResult.Valid
                && DetectSpiralloIndex(videoIndexFile))
            {
                videoIndexFile.Set("Application", "LaserType", (int)WCLaserType.SpiralloCam);
            }
            else
            {
                videoIndexFile.Set("Application", "LaserType", videoIndexFile.Get("Application", "LaserType", (int)WCLaserType.WindowCam));
            }
            // Shared "LaserScan" settings; every value below is set before the process is started
            // with them.
            clsConfiguration cfg = clsConfiguration.GetWritableConfiguration("LaserScan", "LaserScan");
            cfg.AppNameGlobal = "LaserScan";
            // The unit stays "m" when the template unit is null, "m" or "M"; any other value, e.g.
            // "ft" or "in", selects "ft" for both Unit and UnitInput.
            string unit = "m";
            string temPropUnity = TemplateExtensions.Unit(FormBase.ActiveForm.CurrentTemplate);
            if ((temPropUnity != "m") && (temPropUnity != "M") && (temPropUnity != null))
            {
                unit = "ft";
            }
            cfg.Set("Application", "Unit", unit);
            cfg.Set("Application", "UnitInput", unit);
            cfg.Set("Application", "VideoFullName", string.Format("{0}", fileFullName));
            cfg.Set("Application", "ScanDir", WCProject.CurrentProject.ProjectPath + @"\Module\Laser\");
            // With no diameter the key is deleted rather than left holding a value from an earlier
            // launch.
            if (string.IsNullOrEmpty(innerDiameter))
            {
                cfg.DeleteKey("Printing", "ExpectedInnerDiameterMM", true);
            }
            else
            {
                cfg.Set("Printing", "ExpectedInnerDiameterMM", Convert.ToInt32(innerDiameter));
            }
            FillHeaderAndContractor(new ContractorAdapter(cfg, Application.StartupPath), new HeaderAdapter(cfg));
            // Section forms only: manhole names are written in inspection order, with the start
            // manhole first.
            if (activeFormModel is ISectionObjectModel)
            {
                SECTION section = ((ISectionObjectModel)activeFormModel).CurrentSection;
                IObjectInspection insp = ((ISectionObjectModel)activeFormModel).CurrentInspection;
                // regularFlowDirection is false only when OBJ_FlowDir is NodeStart (null counts as
                // the default). startAtFromNode also needs the inspection direction not to be
                // Reversed. For example, regular flow with a Reversed inspection makes mhStart the
                // to-node key and mhEnd the from-node key.
                bool regularFlowDirection = section.OBJ_FlowDir.GetValueOrDefault() != WCFlowDirection.NodeStart;
                bool startAtFromNode = regularFlowDirection && insp.INS_InspectionDir.GetValueOrDefault() != WCInspectionDirection.Reversed;
                string mhStart = (startAtFromNode) ?
                    WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx => ctx.NODE.Where(t => t.OBJ_PK == section.OBJ_FromNode_REF).Select(t => t.OBJ_Key).FirstOrDefault()) :
                    WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx => ctx.NODE.Where(t => t.OBJ_PK == section.OBJ_ToNode_REF).Select(t => t.OBJ_Key).FirstOrDefault());
                string mhEnd = startAtFromNode ?
                    WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx => ctx.NODE.Where(t => t.OBJ_PK == section.OBJ_ToNode_REF).Select(t => t.OBJ_Key).FirstOrDefault()) :
                    WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx => ctx.NODE.Where(t => t.OBJ_PK == section.OBJ_FromNode_REF).Select(t => t.OBJ_Key).FirstOrDefault());
                // Both node keys must be found; if either lookup returns null, none of the three
                // printing keys is written.
                if (mhStart != null && mhEnd != null)
                {
                    cfg.Set("Printing", "mhStartName", mhStart);
                    cfg.Set("Printing", "mhEndName", mhEnd);
                    cfg.Set("Printing", "inspInFlowDirection", regularFlowDirection);
                }
            }
            cfg = null;
            // Standard output is redirected without the shell so its lines arrive through
            // OutputDataReceived; asynchronous reading starts only after the handler is attached.
            m_laserScanProcess = Process.Start(new ProcessStartInfo(processFullName, startParams) { RedirectStandardOutput = true, UseShellExecute = false, });
            m_laserScanProcess.OutputDataReceived += P_OutputDataReceived;
            m_laserScanProcess.BeginOutputReadLine();
        }
        /// <summary>
        /// Copies one column of a two-dimensional array: for each row i, values[i] = keysValues[i,
        /// dimension]. dimension must lie within the second bound, and the result has one entry per
        /// row.
        /// </summary>
        public static string[] GetValuesFromMatrix(string[,] keysValues, int dimension)
        {
            int realLength = keysValues.GetLength(0);
            string[] values = new string[realLength];
            for (int i = 0; i < realLength; i++)
            {
                values[i] = keysValues[i, dimension];
            }
            return values;
        }
        /// <summary>
        /// Reads the "Indexing" section of the index file and takes column 1 of its key/value
        /// pairs. It returns false when the section is missing, has no rows, or its first value is
        /// empty; otherwise CheckRecords decides.
        /// </summary>
        public static bool DetectSpiralloIndex(clsConfiguration videoIndexFile)
        {
            string[,] indexKeyValue = videoIndexFile.GetKeysAndValues("Indexing");
            if (indexKeyValue != null)
            {
                string[] indexValues = GetValuesFromMatrix(indexKeyValue, 1);
                if (indexValues.Length > 0 && !string.IsNullOrEmpty(indexValues[0]))
                {
                    return CheckRecords(indexValues);
                }
            }
            return false;
        }
        /// <summary>
        /// Each record is split on ';' and needs at least five fields: field 1 is a distance, field
        /// 3 an integer step value, field 4 a temperature. Row 0 supplies the starting distance and
        /// starting step value. The loop starts again at row 0, so its first comparison is with
        /// itself and counts as no decrease.
        /// </summary>
        public static bool CheckRecords(string[] values)
        {
            int prevValue = -1;
            int normalStepNumber = 3;
            int stepCounter = 0;
            int wrongStepCounter = 0;
            double initialDistance = double.MaxValue;

            string[] row0Values = values[0].Split(';');
            if (row0Values.Length < 5 || !int.TryParse(row0Values[3], out prevValue))
            {
                return false;
            }
            if (!double.TryParse(row0Values[1], out initialDistance))
            {
                return false;
            }
            // A row with too few fields, a bad temperature, a distance beyond the start or an
            // unparsable step value returns false at once. True comes only after enough descending
            // runs, and exhausting the rows also gives false.
            for (int i = 0; i < values.Length; i++)
            {
                string[] rowValues = values[i].Split(';');
                if (rowValues.Length > 4)
                {
                    // A row ends the scan when its temperature field fails to parse or is below 80.
                    if (!int.TryParse(rowValues[4], out int temperature) || temperature < 80)
                    {
                        return false;
                    }
                    // A parsed distance above the start distance ends the scan; an unparsable one
                    // does not.
                    if (double.TryParse(rowValues[1], out double currentDistance) && currentDistance > initialDistance)
                    {
                        //in case of Spirallo LX Duo inspection must not return to zero
                        return false;
                    }
                    if (int.TryParse(rowValues[3], out int currentValue))
                    {
                        // stepCounter counts consecutive decreases of the step value. When a run
                        // of at least three decreases is ended by an equal or larger value,
                        // wrongStepCounter goes up. For example, 10, 9, 8, 7, 7 gives three
                        // decreases and then an equal value, so one run is counted. The third such
                        // run makes wrongStepCounter 3 and returns true.
                        if (prevValue - currentValue > 0)
                        {
                            stepCounter++;
                        }
                        else
                        {
                            if (stepCounter >= normalStepNumber)
                            {
                                wrongStepCounter++;
                            }
                            stepCounter = 0;
                        }
                        if (wrongStepCounter > 2)
                        {
                            return true;
                        }
                        prevValue = currentValue;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Joins flags with a leading dash: "" plus "checkDiameter" gives "-checkDiameter", and
        /// "-viewer" plus "checkDiameter" gives "-viewer -checkDiameter".
        /// </summary>
        private static string AddParameters(string startParams, string newParameter)
        {
            return startParams + (startParams.Length == 0 ? ("-" + newParameter) : (" -" + newParameter));
        }

        /// <summary>
        /// The handler detaches and disposes the process on its first event, so only the first line
        /// written to standard output is examined.
        /// </summary>
        private static void P_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            m_laserScanProcess.OutputDataReceived -= P_OutputDataReceived;

            m_laserScanProcess.Dispose();
            // When that line is "diameterMissing", the laser-scan flag is cleared on whichever
            // section or node observation is current in the active form when the event is handled.
            if (e.Data == "diameterMissing")
            {
                var cam = FormBase.ActiveForm.Model as IObservationObjectModel;
                if (cam != null)
                {
                    if (cam.CurrentObservation is SECOBS)
                    {
                        ((SECOBS)cam.CurrentObservation).V_OBS_LaserScan = false;
                    }
                    if (cam.CurrentObservation is NODOBS)
                    {
                        ((NODOBS)cam.CurrentObservation).V_OBS_LaserScan = false;
                    }
                }
            }
        }


        /// <summary>
        /// Fills twelve header label/value pairs and the contractor data from the active form's
        /// main object and its inspection. It returns without writing anything when there is no
        /// main object or inspection, or when the object is neither a section nor a node.
        /// </summary>
        internal static void FillHeaderAndContractor(IContractor contractor, IHeaderConfig header)
        {
            ReportObjectAndInspection repParam = new ReportObjectAndInspection();
            EntityObject activeModelEntityObj = FormBase.ActiveForm.CurrentMainObject;
            if (activeModelEntityObj == null)
                return;

            IObjectInspection activeInspection = FormBase.ActiveForm.CurrentInspection;
            if (activeInspection == null)
            {
                // Without a current inspection in the form, the first inspection of the main
                // object is used.
                activeInspection = (activeModelEntityObj as IMainSewerObject)?.Inspections?.FirstOrDefault();
            }
            if (activeInspection == null)
                return;

            SECTION section = activeModelEntityObj as SECTION;
            if (section != null)
            {
                repParam.m_section = section;
                repParam.m_sectionInspection = activeInspection as SECINSP;
            }

            NODE node = activeModelEntityObj as NODE;
            if (node != null)
            {
                repParam.m_node = node;
                repParam.m_nodeInspection = activeInspection as NODINSP;
            }

            if (section == null && node == null)
                return;

            // The report's print settings are kept in m_printSettings so the caption and lookup
            // helpers below can use them; the field is cleared again once the header and
            // contractor are filled.
            LaserScanReport report = new LaserScanReport(repParam, section);
            report.ClearCacheReporting();
            m_printSettings = report.getPrintSettings();

            // Whether a section is present selects the job reference and the template table names
            // used for every caption: detail_s, detail_s_inspection and grid_s for sections, or
            // their _n versions for nodes.
            Guid repRef = (section != null) ? repParam.SectionInspectionJobID : repParam.NodeInspectionJobID;
            string detailObj = (section != null) ? "detail_s" : "detail_n";
            string detail_inspection = (section != null) ? "detail_s_inspection" : "detail_n_inspection";
            string repTableName = (section != null) ? "grid_s" : "grid_n";

            header.Cell01Label = GetTemplateCaptionWithDefault(detail_inspection, "INS_StartDate", "Start date");
            // The start date is written as an ISO date, or "" when it is null.
            header.Cell01Value = (((section != null) ? repParam.m_sectionInspection.INS_StartDate : repParam.m_nodeInspection.INS_StartDate) ?? null)?.ToStringISODate() ?? "";

            header.Cell02Label = GetTemplateCaptionWithDefault("detail_job", "JOB_Key", "Job ID");
            // The job cell falls back through several job fields; see GetJobNumber.
            header.Cell02Value = GetJobNumber(repRef);

            header.Cell03Label = GetTemplateCaptionWithDefault(detail_inspection, "INS_Weather", "Weather");
            header.Cell03Value = (section != null) ? GetTemplateValueByKey("SEC", "SECINSP", "INS_Weather", repParam.m_sectionInspection.INS_Weather) : GetTemplateValueByKey("NOD", "NODINSP", "INS_Weather", repParam.m_nodeInspection.INS_Weather);

            header.Cell04Label = GetTemplateCaptionWithDefault(detail_inspection, "INS_Operator_REF", "Operator");
            header.Cell04Value = GetFieldValueByREF((((section != null ? repParam.m_sectionInspection.INS_Operator_REF : repParam.m_nodeInspection.INS_Operator_REF))).DataField(), "OPERATOR", "OP_Key");

            header.Cell05Label = GetTemplateCaptionWithDefault(detailObj, "OBJ_Key", "Object key");
            header.Cell05Value = ((section != null) ? repParam.m_section.OBJ_Key : repParam.m_node.OBJ_Key).DataField();

            header.Cell06Label = GetTemplateCaptionWithDefault(repTableName, "OBJ_SortOrder", "Sort order");
            header.Cell06Value = ((section != null) ? repParam.m_section.OBJ_SortOrder : repParam.m_node.OBJ_SortOrder).DataFieldToString();

            header.Cell07Label = GetTemplateCaptionWithDefault(detailObj, "OBJ_Type", "Object type");
            header.Cell07Value = (section != null) ? GetTemplateValueByKey("SEC", "SECTION", "OBJ_Type", repParam.m_section.OBJ_Type) : GetTemplateValueByKey("NOD", "NODE", "OBJ_Type", repParam.m_node.OBJ_Type);

            header.Cell08Label = GetTemplateCaptionWithDefault(detail_inspection, "INS_Equipment_REF", "Equipment");
            header.Cell08Value = GetFieldValueByREF((((section != null ? repParam.m_sectionInspection.INS_Equipment_REF : repParam.m_nodeInspection.INS_Equipment_REF))).DataField(), "EQUIPMENT", "EQ_Key");

            header.Cell09Label = GetTemplateCaptionWithDefault(detail_inspection, "INS_Camera_REF", "Camera");
            header.Cell09Value = GetFieldValueByREF((((section != null ? repParam.m_sectionInspection.INS_Camera_REF : repParam.m_nodeInspection.INS_Camera_REF))).DataField(), "EQUIPMENT", "EQ_Key");

            header.Cell10Label = GetTemplateCaptionWithDefault(detail_inspection, "INS_CameraPreset", "Camera preset");
            header.Cell10Value = (section != null) ? repParam.m_sectionInspection.INS_CameraPreset.DataFieldToString() : repParam.m_nodeInspection.INS_CameraPreset.DataFieldToString();

            // Both the caption and the value of the cleaning cell come from template lookups that
            // have fallbacks.
            header.Cell11Label = GetCleanedCaption(detail_inspection);
            header.Cell11Value = GetCleanedValue(section, repParam);

            header.Cell12Label = GetTemplateCaptionWithDefault("detail_job", "JOB_Description", "Job description");
            header.Cell12Value = GetFieldValueByREF(repRef, "JOB", "JOB_Description");

            // Contractor values are added for the same job reference as the header, before the
            // report cache is cleared.
            report.addToValueList(contractor, repRef);

            report.ClearCacheReporting();
            m_printSettings = null;
        }

        /// <summary>
        /// Returns the template caption for the table and field, or defaultText when that caption
        /// is null or empty.
        /// </summary>
        private static string GetTemplateCaptionWithDefault(string detail_inspection, string field, string defaultText)
        {
            string res = GetTemplateCaption(detail_inspection, field);
            if (!string.IsNullOrEmpty(res))
            {
                return res;
            }
            return defaultText;
        }

        /// <summary>
        /// Caption for INS_Cleaned, with "Cleaned" used when the template has none.
        /// </summary>
        private static string GetCleanedCaption(string detail_inspection)
        {
            string res = GetTemplateCaptionWithDefault(detail_inspection, "INS_Cleaned", "Cleaned");
            if (res != "")
            {
                return res;
            }
            res = GetTemplateCaptionWithDefault(detail_inspection, "INS_CleanedMethod", "Pre-cleaning");
            return res;
        }

        /// <summary>
        /// Template text for INS_Cleaned of the section or node inspection; when that is "", the
        /// INS_CleanedMethod text is returned instead.
        /// </summary>
        private static string GetCleanedValue(SECTION sec, ReportObjectAndInspection objectAndInspection)
        {
            string res = (sec != null) ? GetTemplateValueByKey("SEC", "SECINSP", "INS_Cleaned", objectAndInspection.m_sectionInspection.INS_Cleaned) : GetTemplateValueByKey("NOD", "NODINSP", "INS_Cleaned", objectAndInspection.m_nodeInspection.INS_Cleaned);

            if (res != "")
            {
                return res;
            }
            res = (sec != null) ? GetTemplateValueByKey("SEC", "SECINSP", "INS_CleanedMethod", objectAndInspection.m_sectionInspection.INS_CleanedMethod) : GetTemplateValueByKey("NOD", "NODINSP", "INS_CleanedMethod", objectAndInspection.m_nodeInspection.INS_CleanedMethod);
            return res;
        }

        /// <summary>
        /// Uses JOB_Key unless it equals "Default"; then JOB_Number if that is not empty, otherwise
        /// JOB_ContractNumber.
        /// </summary>
        private static string GetJobNumber(Guid guid)
        {
            string res = GetFieldValueByREF(guid, "JOB", "JOB_Key");
            if (res != "Default")
            {
                return res;
            }
            res = GetFieldValueByREF(guid, "JOB", "JOB_Number");
            if (res != "")
            {
                return res;
            }
            res = GetFieldValueByREF(guid, "JOB", "JOB_ContractNumber");
            return res;
        }

        /// <summary>
        /// Turns the raw field value into a string with DataFieldToString before the template
        /// lookup; valid only while m_printSettings is set.
        /// </summary>
        private static string GetTemplateValueByKey(string p1, string p2, string p3, object p4)
        {
            return m_printSettings.GetTemplateValueByKey(p1, p2, p3, p4.DataFieldToString());
        }

        private static string GetFieldValueByREF(Guid guid, string p1, string p2)
        {
            return m_printSettings.GetFieldValueByREF(guid, p1, p2);
        }

        private static string GetTemplateCaption(string p1, string p2)
        {
            return m_printSettings.GetTemplateCaption(p1, p2);
        }
    }
}
