/*
 * Dispatches clicks from the main window's ribbon and toolbars by matching the clicked tool's Key
 * string in one large switch. Most cases first report a StatisticsModule value to
 * VXMonitoringGateway. They then check guards such as an open project (WCProject.CurrentProject),
 * an active form model, a license or a user permission, and then run a dialog or a RunFunction
 * helper. State shared across cases includes the current project, FormBase.ActiveForm, the
 * tlbrManager tool states, the persisted Application.Configuration and the m_WebProjectManager
 * window field, which is reused across clicks. Imports and project dialogs usually end by
 * redrawing the project list or refreshing the open project. Keys with no case of their own fall
 * to default, which handles plugin and themed-map keys.
 */
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate;
using TORLATIX.App.ValvaRia.VX.LOGIC.CleverScanBulkImport;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ddms;
using TORLATIX.App.ValvaRia.VX.LOGIC.FilterHandling;
using TORLATIX.App.ValvaRia.VX.LOGIC.Integration;
using TORLATIX.App.ValvaRia.VX.LOGIC.MiscTools;
using TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring;
using TORLATIX.App.ValvaRia.VX.SpecialModules;
using TORLATIX.App.ValvaRia.VX.UI.AutoCreateLateral;
using TORLATIX.App.ValvaRia.VX.UI.Inclination;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.Extensions;
using TORLATIX.Core.LOGIC.TeamViewer;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.Units;
using TORLATIX.Data;
using TORLATIX.Net.Enums;
using TORLATIX.ServiceHost;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.DroneImport;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Template.ConvertDatabase;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.UI.NewProject;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon;
using TORLATIX.ValvaRia.UI.Wizard;
using TORLATIX.ValvaRia.WebIntegration.Enterprise;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Synchronization;
using TORLATIX.ValvaRia.WebIntegration.UI;
using TORLATIX.ValvaRia.WebIntegration.UI.Enterprise;
using Application = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;
using StatisticsModule = TORLATIX.ValvaRia.Monitoring.Model.VXStatistics.Module;

namespace TORLATIX.App.ValvaRia.VX;

public partial class MainForm : Form, IMainForm
{
    /// <summary>
    /// Declared async void so the web login checks and the media renaming can be awaited. The
    /// caller gets control back at the first await that does not finish at once, and the rest of
    /// the case then continues on the UI context. Only the tool's Key chooses the branch. A few
    /// cases also read the tool's Tag, Checked state or caption.
    /// </summary>
    private async void ToolClick(ToolBase tool)
    {
        // A C# string switch compares with ordinary string equality, so keys must match exactly,
        // including case. A label with a different spelling goes to default.
        var s = tool.Key;

        switch (s)
        {
        
            #region File
        
            case "ENTERPRISE_VIEW":
            {
                // Opens the enterprise view directly, with no usage report, license or permission
                // check in this case.
                ShowEnterpriseView();
            }
            break;
            case "ENTERPRISE_SYNC":
            {
                // Starts a synchronization on the shared synchronizer instance. Its return value
                // is not used here and nothing waits for it.
                EnterpriseRepositorySynchronizer.Instance.ForceSynchronization();
            }
            break;
            case "ENTERPRISE_UPLOADMEDIA":
            {
                // The using declaration disposes the upload form when this case block ends, which
                // is right after the modal dialog returns. Passing this to ShowDialog makes the
                // main form its owner.
                using var uploadMediaForm = new UploadMediaForm();

                uploadMediaForm.ShowDialog(this);
            }
            break;
            case "ENTERPRISE_OVERVIEW":
            {
                // The connection test runs before anything is opened. On failure the user gets the
                // translated message, and the break inside the if leaves the switch, so
                // OpenEnterpriseOverview is not reached.
                if (!EnterpriseWebConnector.Instance.CheckEnterpriseConnection())
                {
                    VXMessageBox.Show(TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "messageBoxNoEnterpriseConnection", "This option needs a connection to the internet to work"));
                
                    break;
                }

                EnterpriseWebConnector.Instance.OpenEnterpriseOverview();
            }
            break;
                
            case "STATISTICS_REPORTS":
            {
                // The module is reported before the license gate, so the report happens even when
                // whenLicenseAllows does not run the lambda.
                VXMonitoringGateway.UseModule(StatisticsModule.StatisticsReports);

                whenLicenseAllows(Modules.WC_Inspects_Reporting, () =>
                {
                    // withAnalytics: true is what sets this entry apart from REPORT_DOCCENTER,
                    // which calls RunFunction_DocCenter with no arguments.
                    RunFunction_DocCenter(withAnalytics: true);
                });
            }
            break;
            case "MEASUREMENT_INCLINATION":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.Inclination);
                // Reports the module and then hands over to the inclination helper, with no
                // project check in this case.
                RunFunction_Inclination();
            }
            break;
            case "INCLINATION_REPROCESS":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.InclinationReprocess);
                    
                // The loading box is shown before ReprocessData and closed after it. The reprocess
                // call is not awaited, so the box stays up for the whole call on the UI thread.
                LoadingBoxGateway.Show(this, Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "LoadingBoxIncDataProcessing", "Processing inclination data"));
                // Works on the Entity of the current project's user database.
                ValvaRiaInclination.ReprocessData(WCProject.CurrentProject.UserDatabase.Entity);
                LoadingBoxGateway.Close();
            }
            break;
            case "MEASSUREMENT_TEMPERATURE":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.Temperature);

                // Temperature needs an open project. Without one the case ends silently, after the
                // module has already been reported.
                if (WCProject.CurrentProject == null)
                {
                    break;
                }

                // Guid.Empty means nothing is selected. The id stays empty unless the active
                // form's model is a SectionModel or a NodeModel, and an id that is still empty
                // leads to the hint below.
                Guid inspectionId = Guid.Empty;
                    
                // Example: with the section view active and its model on an inspection, that
                // InspectionId is used. With a node model the node's InspectionId is used, and
                // with any other model type the id stays Guid.Empty.
                if (FormBase.ActiveForm.Model is SectionModel section)
                {
                    inspectionId = section.InspectionId;
                }
                else if (FormBase.ActiveForm.Model is NodeModel node)
                {
                    inspectionId = node.InspectionId;
                }

                if (inspectionId == Guid.Empty)
                {
                    // The hint uses the main form's Text as caption and is the only feedback when
                    // no inspection is selected.
                    VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "msgTemperature_NoInspection", "Please select asset to check temperature"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                }

                // Function_Temperature runs inside ExecuteAction, which passes it a database
                // context. The captured inspectionId is the only selection it receives.
                WCProject.CurrentProject.UserDatabase.ExecuteAction(context => Function_Temperature(inspectionId, context));
            }
            break;
            case "ELECTRO_SCAN":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.ElectroScan);
                    
                // The guards below run only if whenLicenseAllows invokes the lambda. Each guard
                // returns from the lambda, not from ToolClick.
                whenLicenseAllows(Modules.WC_Inspects_ElectroScan, () =>
                {
                    if (WCProject.CurrentProject == null)
                    {
                        return;
                    }

                    // ElectroScan works only on a SectionModel. A node or any other model type
                    // ends the lambda.
                    if (!(FormBase.ActiveForm.Model is SectionModel model))
                    {
                        return;
                    }

                    // Only one of the two ids has to be set. A section with no inspection still
                    // passes because its SectionId is not empty, and the lambda stops only when
                    // both ids are Guid.Empty.
                    if (model.InspectionId == Guid.Empty && model.SectionId == Guid.Empty)
                    {
                        return;
                    }
                    
                    // The window comes from the static GetInstance and not from a constructor
                    // here.
                    TORLATIX.ValvaRia.ElectroScan.UI.MainForm instance = TORLATIX.ValvaRia.ElectroScan.UI.MainForm.GetInstance();

                    // The window is shown only when LoadElectroScan returns true. The unit is
                    // taken from the active form's current template.
                    if (instance.LoadElectroScan(model.InspectionId, model.SectionId, FormBase.ActiveForm.CurrentTemplate.Unit()))
                    {
                        instance.Show();
                    }

                    // DistanceChanged is called whether or not the load succeeded. It gets the
                    // section id and the current distance read from the visual pipe of the
                    // project's section form, which is cast to SectionForm to reach GetVisualPipe.
                    TORLATIX.ValvaRia.ElectroScan.UI.MainForm.DistanceChanged(model.SectionId, ((SectionForm)WCProject.CurrentProject.SectionForm).GetVisualPipe().GetCurrentDistance());
                });
            }
            break;
            case "GIS_MAP":
            {
                // Starts the map with no usage report and no project check in this case.
                ValvaRiaMap.StartValvaRiaMap();
            }
            break;
            case "GIS_WC3D":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.Wc3d);
                // Like most later cases, this reports the module and then delegates to a single
                // RunFunction helper, with no guard here.
                RunFunction_WC3D();
            }
            break;
            case "MISC_PHOTORESIZE":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.PhotoResize);
                RunFunction_PhotoResize();
            }
            break;
            case "MISC_WCDRAW_PROJECT":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.DrawProject);
                // Both draw entries share RunFunction_Draw. The project entry passes true for
                // checkCurrectProjectForStartArticle and the object entry below passes false.
                RunFunction_Draw(checkCurrectProjectForStartArticle: true);
            }
            break;
            case "MISC_WCDRAW_OBJECT":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.DrawObject);
                RunFunction_Draw(checkCurrectProjectForStartArticle: false);
            }
            break;
            case "SCAN_SCANEX":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.ScanEx);
                // Reports the module and delegates to the scan helper.
                RunFunction_ScanEx();
            }
            break;
            case "DRONE_IMPORT":
            {
                // The import runs only if the current user has ValvaRiaDataAdministrationRead.
                // closeProject: true is passed to the permission helper, as in the other guarded
                // imports.
                TORLATIX.ValvaRia.UI.PermissionExtensionsUI.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, PermissionType.ValvaRiaDataAdministrationRead, (Action)delegate
                {
                    using (DroneImporterWizard dialog = new DroneImporterWizard())
                    {
                        // The target unit follows the project. ParseOrNull turns the project's
                        // unit text into a LengthUnit, and a null result falls back to metres.
                        // Example: a unit text that does not parse gives LengthUnit.Metre.
                        dialog.TargetUnit = LengthUnitHelpers.ParseOrNull(WCProject.CurrentProject.ProjectUnit()) ?? LengthUnit.Metre;

                        // The wizard gets RunFunction_ProjectRefresh as a delegate so it can
                        // trigger the refresh itself. This case does no refresh after the dialog
                        // closes.
                        dialog.RefreshProject = RunFunction_ProjectRefresh;
                        
                        // The using block disposes the wizard once ShowDialog returns, whatever
                        // the result.
                        dialog.ShowDialog();
                    }
                }, closeProject: true);
                break;
            }

            case "DATAEXCHANGE_IMPORT":
            {
                // Reports the import module before the permission check, so the report happens
                // even for users who are refused.
                VXMonitoringGateway.UseModule(StatisticsModule.Import);
                TORLATIX.ValvaRia.UI.PermissionExtensionsUI.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, PermissionType.ValvaRiaDataAdministrationRead, (Action)delegate
                {

                    // The wizard starts as "Import" with a user interface, marked as started from
                    // the main form menu. It gets ExternalApplicationProxy.Initalize as a Func
                    // that takes ImportMergerParameters and a two-string callback and returns a
                    // string. The last argument is null.
                    using (Wizard wizard = new Wizard("Import", userInterface: true, startedFrom: StartedFrom.MenuMainForm, new Func<ImportMergerParameters, Action<string, string>, string>(ExternalApplicationProxy.Initalize), null))
                    {
                        // When the wizard supplies connection info, this callback brings that
                        // database up to the Project schema. Both out values of Update are
                        // discarded.
                        wizard.UpdateDatabaseCallback = delegate(ConnectionInfo connInfo)
                        {
                            TORLATIX.ValvaRia.DatabaseUpdater.DatabaseUpdater.Update(connInfo, WCSchemaType.Project, out var _, out var _);
                        };
                        // The active project count is taken before the dialog, and the list is
                        // read again after it, so a project added by an aborted import can be
                        // detected. Example: 7 before and 8 after, with the dialog cancelled and
                        // DeleteProjectFromWCSYS set, removes the first entry of the new list.
                        int count = GetActiveProjectsList().Count;
                        wizard.ShowDialog();
                        List<PROJDIR> activeProjectsList = GetActiveProjectsList();
                        // OpenProjectDespiteOfErrors lets a result other than OK still open the
                        // import. The list is redrawn first, then OpenImportedProject gets the
                        // merge flag and the merge target guid.
                        if ((wizard.DialogResult == DialogResult.OK) || wizard.OpenProjectDespiteOfErrors)
                        {
                            ShowProjects();
                            OpenImportedProject(wizard.MergeProjects, wizard.TargetProjectToMergeGuid);
                        }
                        else if (activeProjectsList.Count > count && wizard.DeleteProjectFromWCSYS)
                        {
                            // First() is taken as the project to delete. The count test above
                            // makes the new list hold at least one entry here, so First() cannot
                            // fail on an empty list.
                            PROJDIR projectToDelete = activeProjectsList.First();
                            DeleteProjectFromWCSYS(projectToDelete);
                        }
                    }
                }, closeProject: true);
                break;
            }
            case "DATAEXCHANGE_IMPORT_SHAPE":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.ImportShape);
                // Adding a project from shape files needs ValvaRiaData_ProjectAddExisting.
                TORLATIX.ValvaRia.UI.PermissionExtensionsUI.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, PermissionType.ValvaRiaData_ProjectAddExisting, (Action)delegate
                {
                    using NewProjectFromShapeFilesWizard newProjectFromShapeFilesWizard = new NewProjectFromShapeFilesWizard();
                    if (newProjectFromShapeFilesWizard.ShowDialog() == DialogResult.OK)
                    {
                        // After OK, a wizard that changed the open project triggers a full project
                        // refresh, and otherwise only the project list is redrawn. Any other
                        // result does neither.
                        if (newProjectFromShapeFilesWizard.ActiveProjectModified)
                        {
                            RunFunction_ProjectRefresh();
                        }
                        else
                        {
                            ShowProjects();
                        }
                    }
                }, closeProject: true);
                break;
            }
            case "DATAEXCHANGE_IMPORT_FROM_GDB":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.ImportFromGdb);
                // Same flow as the shape-file import. The wizard is built with true, the only
                // difference in this case. PermissionExtensionsUI and Application are the short
                // names brought in by the usings, and Application is the aliased class, not the
                // Windows Forms one.
                PermissionExtensionsUI.ExecuteIfHasPermission(Application.CurrentUser, PermissionType.ValvaRiaData_ProjectAddExisting, (Action)delegate
                {
                    using NewProjectFromShapeFilesWizard newProjectFromShapeFilesWizard = new(true);
                    if (newProjectFromShapeFilesWizard.ShowDialog() == DialogResult.OK)
                    {
                        if (newProjectFromShapeFilesWizard.ActiveProjectModified)
                        {
                            RunFunction_ProjectRefresh();
                        }
                        else
                        {
                            ShowProjects();
                        }
                    }

                }, closeProject: true);
                break;
            }
            case "DATAEXCHANGE_EXPORT":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.Export);
                // Export reports its module and delegates with no project check in this case.
                RunFunction_Export();
            }
            break;
            case "DATAEXCHANGE_COPY_PROJECT":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.CopyProject);
                // Without an open project the break leaves the switch at once. That also skips the
                // ShowProjects call placed after this block.
                if (WCProject.CurrentProject == null)
                {
                    break;
                }
                using CopyProjectWizard copyProjectWizard = new CopyProjectWizard(WCProject.CurrentProject.ThisProject.PRJ_PK);
                // The active view is passed only when the project's active form is a FormBase.
                // ActiveSecLatNod carries the current view marker into the wizard.
                if (WCProject.CurrentProject.GetActiveForm() is FormBase)
                {
                    copyProjectWizard.ActiveView = WCProject.CurrentProject.ActiveSecLatNod;
                }

                // Each checkbox is preset from the ProjectExport section of the configuration.
                // When nothing is stored, CreateLocalCopy defaults to true and the other four
                // default to false.
                copyProjectWizard.CheckCopyInspectionData = Application.Configuration.GetFirstBool("ProjectExport", "CopyInspectionData", defaultValue: false);
                copyProjectWizard.CheckCopyMedia = Application.Configuration.GetFirstBool("ProjectExport", "CopyMedia", defaultValue: false);
                copyProjectWizard.CheckAddToProjectList = Application.Configuration.GetFirstBool("ProjectExport", "AddToProjectList", defaultValue: false);
                copyProjectWizard.CheckIncludeAllDocuments = Application.Configuration.GetFirstBool("ProjectExport", "IncludeAllDocuments", defaultValue: false);
                copyProjectWizard.CheckCreateLocalCopy = Application.Configuration.GetFirstBool("ProjectExport", "CreateLocalCopy", defaultValue: true);

                // The dialog result is not checked. The five choices are written back and
                // SaveConfiguration runs whether the user finished or cancelled, so the last
                // choices prefill the next run.
                copyProjectWizard.ShowDialog();

                Application.Configuration.Set("ProjectExport", "CopyInspectionData", copyProjectWizard.CheckCopyInspectionData);
                Application.Configuration.Set("ProjectExport", "CopyMedia", copyProjectWizard.CheckCopyMedia);
                Application.Configuration.Set("ProjectExport", "AddToProjectList", copyProjectWizard.CheckAddToProjectList);
                Application.Configuration.Set("ProjectExport", "CreateLocalCopy", copyProjectWizard.CheckCreateLocalCopy);
                Application.Configuration.Set("ProjectExport", "IncludeAllDocuments", copyProjectWizard.CheckIncludeAllDocuments);
                SaveConfiguration();
            }

                // This ShowProjects sits outside the block, so it runs after the using declaration
                // has disposed the wizard. Every path that gets past the project check reaches it.
                ShowProjects();
            break;
            case "DATAEXCHANGE_MERGER":
            {
                // Holding Ctrl while clicking switches this entry to the in-app project merge, and
                // a plain click starts the separate merger tool. Each path reports its own module.
                if ((ModifierKeys & Keys.Control) != 0)
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.MergeProjects);
                    RunFunction_MergeProjects();
                }   
                else
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.Merger);
                    ValvaRiaMerger.StartValvaRiaMerger();
                }
            }
            break;
            case "DATAEXCHANGE_CONVERTER":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.Converter);
                // Path.Combine joins the program root with the fixed relative path of the
                // converter executable. If the file is missing, a message is shown instead.
                string targetPath = Path.Combine(Application.Environment.ProgramRoot, @"Assemblies\x64\ValvaRia.V8ToVxConverter.exe");

                if (File.Exists(targetPath))
                {
                    // Process.Start can return null, and in that case no exit handling is
                    // attached.
                    Process process = Process.Start(targetPath);
                    if (process != null)
                    {
                        // The Exited handler is attached and EnableRaisingEvents is then set to
                        // true, without which Process does not raise Exited. Grid data reloads
                        // once the converter closes.
                        process.Exited += delegate
                        {
                            ReloadGridData();
                        };
                        process.EnableRaisingEvents = true;
                    }
                }
                else
                {
                    VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "CallConverterNotInstalled", "The V8 to VX Converter is not installed correctly"), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            break;
            case "DATAEXCHANGE_MEDIADISTRIBUTION":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.MediaDistribution);
                // Media distribution and validation each report their module and delegate with no
                // project check here.
                RunFunction_MediaDistribution();
            }
            break;
            case "DATAEXCHANGE_VALIDATION":
            {
                VXMonitoringGateway.UseModule(StatisticsModule.Validation);
                RunFunction_Validation();
            }
            break;
            case "DATAEXCHANGE_LUCITY_IMPORT":
            case "DATAEXCHANGE_LUCITY_EXPORT":
            case "DATAEXCHANGE_CARTEGRAPH_IMPORT":
            case "DATAEXCHANGE_CARTEGRAPH_EXPORT":
            case "DATAEXCHANGE_TYLER_IMPORT":
            case "DATAEXCHANGE_TYLER_EXPORT":
            case "DATAEXCHANGE_CITYWORKS_IMPORT":
            case "DATAEXCHANGE_CITYWORKS_EXPORT":
            {
                // One handler serves all eight external import and export keys and receives the
                // key itself. Only a result with ProjectImported set goes on to redraw the list
                // and open the import.
                var result = AmeExchangeToolbarHandler.Handle(s, this);

                if (!result.ProjectImported)
                {
                    break;
                }

                ShowProjects();
                // The merge flag and the target guid come from the handler's result, the same pair
                // the import wizard case passes.
                OpenImportedProject(result.MergeProjects, result.TargetProjectToMergeGuid);
            }
            break;
            
        #endregion
        
        #region Window
        
                case "SECTIONS_FILTER":
                case "MANHOLES_FILTER":
                {
                    // These filter tools warn when no project is open. With a project open, they
                    // filter the sections' or the manholes' list.
                    if (WCProject.CurrentProject == null)
                    {
                        VXMessageBox.Show("Open a project first");
                        break;
                    }
                    ((FormBase)(s == "MANHOLES_FILTER" ? WCProject.CurrentProject.NodeForm : WCProject.CurrentProject.SectionForm))?.MakeActive();
                    // ApplyFilter still runs when the chosen form is null, because the
                    // null-conditional call above only skips MakeActive.
                    ApplyFilter();
                } break;
                // This key calls ApplyFilter with no project check, unlike the two filter keys
                // above.
                case "FILTER_APPLY_FILTER": { ApplyFilter(); } break;
                case "FILTER_SHOW_INSPECTED_ONLY":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.ShowInspectedOnly);
                    // The checked state is read from the tool with the same key in the ribbon's
                    // TOOLS tab, FILTER group, not from the tool passed in, and the result is
                    // applied as the new filter state.
                    bool showInspectedOnly = ((StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_SHOW_INSPECTED_ONLY"]).Checked;
                    ShowInspectedOnly(showInspectedOnly);
                } break;
                // Editing filters reports its module. Applying a user filter does not report one.
                case "FILTER_EDIT_FILTER": { VXMonitoringGateway.UseModule(StatisticsModule.EditFilter); EditUserFilter(); } break;
                case "FILTER_APPLY_USER_FILTER": { ApplyUserFilter(); } break;

                case "REPORT_DESIGNER":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.ReportDesigner);
                    // Needs ReportDesignerPrintLayout. Inside the permission lambda, a missing
                    // project does nothing.
                    TORLATIX.ValvaRia.UI.PermissionExtensionsUI.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, PermissionType.ReportDesignerPrintLayout, (Action)delegate
                    {
                        if (WCProject.CurrentProject != null)
                        {
                            RunFunction_ReportDesigner();
                        }
                    }, closeProject: true);
                }
                break;
                case "REPORT_DOCCENTER":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.DocCenter);
                    // The document center without arguments is the plain variant, without
                    // analytics.
                    RunFunction_DocCenter();
                }
                break;
        
                // These account, settings, exit, about and user entries run with no usage report
                // or project check. MAIN_EXIT goes through Close, so the form's normal closing
                // events run.
                case "MAIN_LOGIN": { Login(); } break;
                case "MAIN_SETTINGS": { OpenMainSettingsDialog(); } break;
                case "MAIN_EXIT": { Close(); } break;
                case "MAIN_ABOUT": { OpenAboutDialog(); } break;
                case "MAIN_USERS": { OpenUsersDialog(); } break;
                case "MAIN_TEMPLATES":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.Templates);
                    // Template and catalog editors each need their own editor permission. The
                    // module is reported before the permission is checked.
                    TORLATIX.ValvaRia.UI.PermissionExtensionsUI.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, PermissionType.ValvaRiaDataTemplateEditor, delegate
                    {
                        RunFunction_TemplateEditor();
                    }, closeProject: true);
                }
                break;
                case "MAIN_CATALOGS":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.Catalogs);
                    TORLATIX.ValvaRia.UI.PermissionExtensionsUI.ExecuteIfHasPermission(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser, PermissionType.ValvaRiaDataCatalogEditor, delegate
                    {
                        RunFunction_CatalogEditor();
                    }, closeProject: true);
                }
                break;
                case "MAIN_REHABCATALOGS":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.RehabCatalogs);
                    // Rehab catalogs and the miraculix editor report and delegate with no
                    // permission check in this case.
                    RunFunction_RehabCatalogEditor();
                }
                break;
                case "MAIN_MIRACULIXEDITOR":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.MiraculixEditor);
                    RunFunction_MiraculixEditor();
                }
                break;
                case "MAIN_SERVICEHOST":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.ServiceHost);
                    // The service host window is shown modeless and is not disposed in this case.
                    // Each click builds a new instance.
                    ServiceHostMiniUI servHostUI = new ServiceHostMiniUI();
                    servHostUI.Show();
                }
                break;
                case "MAIN_METADBUPDATE":
                {
                    // With no project the case ends silently. Otherwise a forced metadata update
                    // message carrying the current project's record is spread from this form.
                    if (WCProject.CurrentProject == null)
                    {
                        break;
                    }
                    Messaging.SpreadMessage(this, Messages.MSG_PROJECT_METADATA_FORCE_UPDATE, WCProject.CurrentProject.ThisProject);
                }
                break;
                
                case "REFRESH_PROJECT_LIST":
                {
                    // Redraws the project list and also refreshes the work orders on the
                    // enterprise project groups toolbar.
                    RefreshProjectsList();
                    tlbrEnterpriseProjectGroups.RefreshWorkOrders();
                    break;
                }

                case "DATAEXCHANGE_MANAGEWEBPROJECTS_UPLOADPROJECT":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.UploadProject);
                    // && short-circuits, so the login check is awaited only when a project is
                    // open. Any status except Failed is accepted here.
                    if (WCProject.CurrentProject != null && await CheckWebProjectsLogin(tryLogin: true) != WebLoginStatus.Failed)
                    {
                        // m_WebProjectManager is kept between clicks. A missing or disposed window
                        // is rebuilt for the current project and shown, and a live window is
                        // pointed at the current project and focused, so this field holds one
                        // manager window at a time.
                        if (m_WebProjectManager == null || m_WebProjectManager.IsDisposed)
                        {
                            m_WebProjectManager = new WebProjectManageForm(WCProject.CurrentProject.ThisProject.PRJ_PK);
                            m_WebProjectManager.Show();
                        }
                        else
                        {
                            m_WebProjectManager.UpdateUiUsingProjectId(WCProject.CurrentProject.ThisProject.PRJ_PK);
                            m_WebProjectManager.Focus();
                        }
                    }
                }
                break;
                case "PROJECT_OPEN":
                {
                    PermissionExtensionsUI.ExecuteIfHasPermission(Application.CurrentUser, PermissionType.ValvaRiaData_ProjectAddExisting, delegate
                    {
                        // Needs ValvaRiaData_ProjectAddExisting and passes an empty path to the
                        // open helper.
                        RunFunction_OpenDatabaseFile("");
                    }, closeProject: true);
                }
                break;
                case "PROJECT_LIST":
                {
                    using ProjectManager projectManager = new ProjectManager();

                    // In viewer mode the manager is switched over before it is shown.
                    if (Super.ViewerMode)
                    {
                        projectManager.SwitchToViewerMode();
                    }

                    // OK redraws the list and opens the chosen project when the manager set a
                    // guid. Any other result redraws the list and refreshes work orders.
                    // HasChanges and ObjectsUndeleted are checked after either branch.
                    if (projectManager.ShowDialog() == DialogResult.OK)
                    {
                        ShowProjects();

                        if (projectManager.CurrentProjectGuid != null)
                        {
                            ValvaRia_OpenProject(projectManager.CurrentProjectGuid.Value);
                        }
                    }
                    else
                    {
                        ShowProjects();
                        tlbrEnterpriseProjectGroups.RefreshWorkOrders();
                    }

                    if (projectManager.HasChanges)
                    {
                        // The null-conditional call skips the update when the web manager field is
                        // null.
                        m_WebProjectManager?.UpdateProjectsOverviewControl();
                    }

                    if (projectManager.ObjectsUndeleted)
                    {
                        RunFunction_ProjectRefresh();
                    }

                    break;
                }
                case "PROJECT_NEW":
                {
                    PermissionExtensionsUI.ExecuteIfHasPermission(Application.CurrentUser, PermissionType.ValvaRiaData_ProjectAddExisting, delegate
                    {
                        // guid stays Guid.Empty unless the wizard ends with OK. The open step
                        // therefore runs only for a created project, and only after the wizard has
                        // been disposed.
                        Guid guid = Guid.Empty;
                        using (NewProjectWizard newProjectWizard = new NewProjectWizard())
                        {
                            if (newProjectWizard.ShowDialog() == DialogResult.OK)
                            {
                                guid = newProjectWizard.NewProjectDir.PrimaryKey;
                                ShowProjects();
                            }
                        }

                        if (guid != Guid.Empty)
                        {
                            // zoomInSection: true is used only for a freshly created project.
                            // PROJECT_LIST opens projects with the default.
                            ValvaRia_OpenProject(guid, zoomInSection: true);
                        }
                    }, closeProject: true);
                }
                break;
                case "PROJECT_CLOSE": { RunFunction_ProjectClose(); } break;
                // A refresh reports its module, and a close does not.
                case "PROJECT_REFRESH": { VXMonitoringGateway.UseModule(StatisticsModule.ProjectRefresh); RunFunction_ProjectRefresh(); } break;
                case "PROJECT_METADATA_EDIT":
                {
                    if (WCProject.CurrentProject == null)
                    {
                        break;
                    }
                    // The global meta editor needs an open project here. MAIN_GLOBALMETA below
                    // calls the same helper without that check.
                    RunFunction_GlobalMetaEditor();
                }
                break;
                case "PROJECT_TEMPLATE_CONTROL":
                {
                    // A false result from the template dialog ends the case with nothing closed or
                    // reopened.
                    if (!ChangeTemplateHelper.ShowChangeTemplateDialog(this))
                    {
                        break;
                    }

                    // The project key is copied before the close so the same project can be
                    // reopened under the new template. The validation hint is shown after the
                    // reopen.
                    Guid projectId = WCProject.CurrentProject.ThisProject.PRJ_PK;
                    RunFunction_ProjectClose();
                    ValvaRia_OpenProject(projectId);

                    string message = Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ProjectTemplateChangeEncourageToValidateProject", "Please validate project after switching template to detect any database errors that have been introduced by the switching");
                    string caption = Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ProjectTemplateChangeEncourageToValidateProject2", "Validate project");
                    VXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                break;
                case "DATAEXCHANGE_MANAGEWEBPROJECTS_UPLOADPROJECT_MIRACULIX":
                {
                    // Unlike the plain upload, this key needs no open project. A new manager
                    // window gets a null project id and is asked to upload before it is shown, and
                    // a live one uploads and takes focus.
                    if (await CheckWebProjectsLogin(tryLogin: true) != WebLoginStatus.Failed)
                    {
                        if (m_WebProjectManager == null || m_WebProjectManager.IsDisposed)
                        {
                            m_WebProjectManager = new WebProjectManageForm(null);
                            m_WebProjectManager.UploadMiraculixProject();
                            m_WebProjectManager.Show();
                        }
                        else
                        {
                            m_WebProjectManager.UploadMiraculixProject();
                            m_WebProjectManager.Focus();
                        }
                    }
                }
                break;
                    
                case "DATAEXCHANGE_MANAGEWEBPROJECTS":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.ManageWebProjects);
                    // Only a Successful login opens the manager, which is stricter than the two
                    // upload keys, which accept any status except Failed.
                    if (await CheckWebProjectsLogin(tryLogin: true) == WebLoginStatus.Successful)
                    {
                        ShowWebProjectManager();
                    }
                }
                break;
                    
                case "WINDOWS_DOCK_SAVEAS":
                {
                    // The finally block disposes the input box through an IDisposable cast, so it
                    // is released on every path out of the try.
                    var dialog = new BaseInputBox();
                    try
                    {
                        string profileName = null;
                        DialogResult answer;
                        // The prompt repeats while the name already exists and the user does not
                        // answer Yes to replacing it. The question is asked only for existing
                        // names and defaults to No. Cancel or a blank name leaves profileName
                        // null, so nothing is saved.
                        do
                        {
                            profileName = null;
                            answer = dialog.ShowDialog(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "tlbrManager_WindowDockSaveAs", "Enter a name for the profile to be saved:"), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, "", "");

                            if (answer != DialogResult.OK)
                            {
                                break;
                            }

                            // Example: " Night's view " becomes "Night_s view" after Trim and the
                            // quote replacement, and ReplaceIllegalFileNameCharacters then runs on
                            // that text.
                            profileName = dialog.Input.Trim().Replace("'", "_").ReplaceIllegalFileNameCharacters();
                            // A name that is empty after cleaning ends the loop the same way as
                            // Cancel.
                            if (profileName == "")
                            {
                                profileName = null;
                                break;
                            }
                        } while (LayoutProfile.GetByName(profileName) != null && VXMessageBox.Show(TORLATIX.Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "tlbrManager_WindowDockSaveAs", "Profile '{0}' already exists!\nDo you want to replace the existing profile?", new object[] { profileName }), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes);

                        // A name confirmed for replacing reuses the existing profile. A new name
                        // first builds a LayoutProfile from the current one.
                        if (profileName != null)
                        {
                            // The new instance is not stored in a variable here. Either way the
                            // dock settings are then saved under the name, the profile list is
                            // rebuilt and the profile combo box is set to that name.
                            if (LayoutProfile.All.Where(p => p.Name == profileName).Count() < 1)
                            {
                                new LayoutProfile(profileName, LayoutProfile.Current);
                            }

                            Super.SaveDockmanagerSettings(profileName);
                            UpdateProfileList();
                            ((ComboBoxTool)tlbrManager.Tools["WINDOWS_DOCK_USEPROFILE"]).Value = profileName;
                        }
                    }
                    finally
                    {
                        (dialog as IDisposable)?.Dispose();
                    }
                }
                break;
                    
                // These keys end here on purpose with no action. Otherwise they would reach
                // default, and the non-plugin ones would show the "Request function" message.
                case "CODING_SERVICES":
                case "SECTIONS_SORT":
                case "WORKORDER_GIS":
                case "WORKORDER_REPORT":
                case "FILTER_QUICK_FILTER_OPTIONS":
                case "SearchAndReplace_Plugin_DuplicatesFinderTool":
                case "SearchAndReplace_Plugin_ReorderPicture":
                case "SearchAndReplace_Plugin_ReorderInspectionTool":
                case "FILTER_NAME":
                {
                    break;
                }
                    
                case "WINDOWS_DOCK_SAVE":
                {
                    // With no current profile name, including a whitespace-only one, nothing is
                    // saved.
                    if (!string.IsNullOrWhiteSpace(Super.CurrentProfile))
                    {
                        Super.SaveDockmanagerSettings(Super.CurrentProfile);
                    }
                }
                break;
                case "WINDOWS_DOCK_SHOWHIDDEN":
                {
                    // The active MDI child and the tool's resolved caption are both passed to the
                    // dock manager helper.
                    Super.DockmanagerShowHiddenWindows(ActiveMdiChild, tool.CaptionResolved);
                }
                break;
                case "WINDOWS_DOCK_DELETEPROFILE":
                {
                    // The confirmation names the current profile and defaults to No. After Yes,
                    // the profile is deleted, the list is rebuilt and the profile combo box goes
                    // back to its first entry.
                    if (VXMessageBox.Show(TORLATIX.Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "tlbrManagerToolClick_DeleteProfile", "Are you sure you want to delete the profile '{0}'?", new object[] { LayoutProfile.Current.Name }), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        LayoutProfile.Current.Delete();
                        UpdateProfileList();
                        ((ComboBoxTool)tlbrManager.Tools["WINDOWS_DOCK_USEPROFILE"]).SelectedIndex = 0;
                    }
                }
                break;
                case "STATISTICS_RATING":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.StatisticsRating);

                    // Scoring needs an open project, and the module is reported before that check.
                    if (WCProject.CurrentProject == null)
                    {
                        break;
                    }

                    RunFunction_Scoring();
                }
                break;
                case "STATISTICS_REMOVE":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.StatisticsRemove);
                    // Needs an open project and OK in the confirmation. Cancel leaves the scoring
                    // values untouched.
                    if (!(WCProject.CurrentProject == null) && VXMessageBox.Show(TORLATIX.Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "tlbrManagerToolClick_StatisticsRemove", "Are you sure you want to delete the scoring values?"), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        RunFunction_RemoveScoring();
                    }
                }
                break;
                case "SEARCH_AND_REPLACE":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.SearchAndReplace);

                    if (WCProject.CurrentProject == null)
                    {
                        break;
                    }

                    // ShowSearchAndReplaceDialog is passed as a method group and runs only with
                    // ValvaRiaContentReadAndPopulate.
                    PermissionExtensionsUI.ExecuteIfHasPermission(Application.CurrentUser, PermissionType.ValvaRiaContentReadAndPopulate, ShowSearchAndReplaceDialog, closeProject: true);
                }
                break;
                case "SORT":
                {
                    if (WCProject.CurrentProject == null)
                    {
                        break;
                    }
                    // Sorting needs an open project and reports no module.
                    ShowSortDialog();
                }
                break;

                case "MANHOLE_SYMBOLS":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.ManholeSymbols);
                    // The manhole symbol dialog opens even without an open project.
                    ShowManholeSymbolsDialog();
                }
                break;
                case "MANHOLE_NORTH_UP":
                {
                    if (WCProject.CurrentProject == null)
                    {
                        break;
                    }

                    // The north-up choice is read from the toggle button after the click, stored
                    // in fresh print settings for the project and saved. It is applied to the
                    // drawing only when the node form is a NodeForm, and otherwise only the
                    // setting is saved.
                    VxPrintSettings vxPrintSettings = new VxPrintSettings(WCProject.CurrentProject);
                    vxPrintSettings.OptNodeDrawings.NorthUp = ((StateButtonTool)tlbrManager.Tools["MANHOLE_NORTH_UP"]).Checked;
                    PrintSettingsSavingHelper.SaveReportOptions(vxPrintSettings);

                    if (WCProject.CurrentProject.NodeForm is NodeForm nodeForm)
                    {
                        nodeForm.ToggleManhole2DNorthUp(vxPrintSettings.OptNodeDrawings.NorthUp);
                    }
                }
                break;

                case "TRANSFER_DATA":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.TransferData);
                    RunFunction_TransferData();
                }
                break;

                case "DATAEXCHANGE_TRANSFER":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.DataExchangeTransfer);

                    // TransferUI is built with false and disposed right after its modal dialog,
                    // all inside the licensed lambda.
                    whenLicenseAllows(Modules.WC_Transfer, () =>
                    {
                        using (TransferUI transferUI = new TransferUI(false))
                        {
                            transferUI.ShowDialog();
                        }
                    });
                }
                break;

                case "REPORT_GENERATOR":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.ReportGenerator);

                    if (WCProject.CurrentProject == null)
                    {
                        break;
                    }
                    ShowReportGeneratorDialog();
                }
                break;
                case "REPORT_WORKLOG":
                {
                    // The work log reports under the DocCenter module, the same value
                    // REPORT_DOCCENTER uses, and then needs an open project.
                    VXMonitoringGateway.UseModule(StatisticsModule.DocCenter);

                    if (WCProject.CurrentProject == null)
                    {
                        break;
                    }

                    WorkLogReportPrinting();
                }
                break;
                
                case "ROUND_MEASUREMENT_VALUES":
                {
                    // Rounding runs with no usage report and no project check in this case.
                    RunFunction_RoundValues();
                }break;
                case "REPORT_DOCUMENT_BROWSER":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.DocumentBrowser);

                    if (WCProject.CurrentProject == null)
                    {
                        break;
                    }
                    ShowProjectDocumentBrowserDialog();
                }
                break;
                case "REORDER_SORTORDER":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.ResetSortOrder);
                    using ResetSortOrderHandler resetSortOrderHandler = new ResetSortOrderHandler();

                    // Only OK from the reset dialog refreshes the project. The handler is disposed
                    // when the block ends.
                    if (resetSortOrderHandler.Show() == DialogResult.OK)
                    {
                        RunFunction_ProjectRefresh();
                    }
                }
                break;
                case "CLEAN_INSPECTIONS":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.CleanInspections);
                    RunFunction_CleanInspections();
                }
                break;
                case "DDMS_JOB_CHECKER":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.DdmsJobChecker);

                    // A fresh JobChecker is used per click, and a true result from CheckJobs
                    // refreshes the project.
                    if (new JobChecker().CheckJobs())
                    {
                        RunFunction_ProjectRefresh();
                    }
                }
                break;

                case "SERVICE_TOOLS":
                {
                    ServiceTools frm = new ServiceTools();
                    frm.ShowDialog(this);
                    // The service tools form is disposed explicitly once the modal dialog returns.
                    frm.Dispose();
                }
                break;

                case "MEASSUREMENT_2POINTLASER":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.TwoPointLaser);
                    // The two-point laser is started on the current OSD panel held by Super.
                    TwoPointLaser.Start(Super.CurrentOSDPanel);
                }
                break;

                case "MENU_BACKUP_CREATE_FILE":
                {
                    HandleBackupCreating();
                }
                break;

                case "MENU_BACKUP_RESTORE_FILE":
                {
                    HandleBackupRestore();
                }
                break;

                case "MENU_BACKUP_CREATE_WEB":
                {
                    using WebSettingsForm form = new WebSettingsForm();

                    // The settings form is created only to call Backup and is disposed by its
                    // using declaration. ShowDialog is not called in this case.
                    form.Backup();
                }
                break;

                case "MENU_BACKUP_RESTORE_WEB":
                {
                    using WebSettingsForm form = new WebSettingsForm();

                    // Restore follows the same pattern with its own form instance.
                    form.Restore();
                }
                break;

                case "MENU_BACKUP_PROJECT_NOW":
                {
                    // Project backup and restore delegate with no usage report in this case.
                    RunFunction_BackupProjectNow();
                }
                break;

                case "MENU_BACKUP_PROJECT_RESTORE":
                {
                    RunFunction_BackupProjectRestore();
                }
                break;

                case "SUPPORT_TEAMVIEWER":
                {
                    new TeamViewerRunnerService().StartTeamViewer();
                }
                break;

                case "ADMIN_CLEAR_ALL_COORDINATE":
                case "ADMIN_CLEAR_SECTION_COORDINATE":
                case "ADMIN_CLEAR_LATERAL_COORDINATE":
                case "ADMIN_CLEAR_NODE_COORDINATE":
                case "ADMIN_RESET_NODE_COORDINATE":
                case "ADMIN_CLEAR_SECTIONS_LATERAL_COORDINATE":
                case "ADMIN_CLEAR_OBSERVATIONS_COORDINATE":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.ClearCoordinates);
                    // The tool's tag, not its key, decides what is cleared. Only a VxButtonTag
                    // whose TagValue is a ClearCoordinateType passes, and any other tag makes all
                    // seven keys do nothing.
                    if ((((SubObjectBase)tlbrManager.Tools[s]).Tag as VxButtonTag)?.TagValue is ClearCoordinateType clearCoordinateType)
                    {
                        HandleClearCoordinate(clearCoordinateType);
                    }
                }
                break;
                
                case "ADMIN_UPDATE_3D_MEASUREMENT":
                {
                    // Both 3D tools run with no usage report or project check. The z update uses
                    // the progress-bar variant.
                    Measurement3DCoordinatesManipulationTools.RecalculateShapesFrom3dMeasurement();
                }
                break;
                
                case "ADMIN_UPDATE_Z_OF_NODES_BASED_ON_MEASUREMENT":
                {
                    Measurement3DCoordinatesManipulationTools.UpdateZOfNodesBasedOnMeasurementWithProgressBar();
                }
                break;

                case "INCLINATION_DATA_RESTORE":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.InclinationDataRestore);
                    // The loading box is shown before the restore and closed after it. The restore
                    // gets its database context from ExecuteAction.
                    LoadingBoxGateway.Show(this, Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "LoadingBoxIncDataProcessing", "Processing inclination data"));

                    WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                    {
                        ValvaRiaInclination.RestoreData(context);
                    });

                    LoadingBoxGateway.Close();
                }
                break;

                case "INCLINATION_EXPORT_TO_EXCEL":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.InclinationExportToExcel);
                    // The ids are the section form's current main objects. More than 1000 stops
                    // with a message. Example: 1000 sections export, and 1001 are refused.
                    var exportSelection = WCProject.CurrentProject.SectionForm.CurrentMainObjectIds();

                    if (exportSelection.Count() > 1000)
                    {
                        VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "IncExpToExcExceedAm", "Please filter out data, 1000 sections is the export limit."), Application.Name, MessageBoxButtons.OK);
                        break;
                    }

                    // The same selection that passed the limit is exported inside a database
                    // context.
                    WCProject.CurrentProject.UserDatabase.ExecuteAction(context => TORLATIX.ValvaRia.Inclination.UI.Helper.ExportToExcel(exportSelection, context));
                }
                break;

                case "INCLINATION_IGNORE_LENGTH":
                {
                    // Opens the ignore-points dialog through a static call, with no project check.
                    IgnorePointsForm.ShowDialog();
                }
                break;

                case "CUSTOM_CREATE_SECNODE":
                {
                    // A new section or node is created through the active form's main object grid
                    // container, and an observation through the active form itself.
                    FormBase.ActiveForm.GetMainObjectGridContainer().ExecuteNew();
                }
                break;
                
                case "CUSTOM_CREATE_OBS":
                {
                    FormBase.ActiveForm.AddObservation();
                }
                break;
                
                case "CUSTOM_TAKE_PHOTO":
                {
                    // Live video is shown first so that the photo can be taken from it. The false
                    // argument is passed through unchanged.
                    Super.MainVideoContainer.ShowLiveVideo();    
                    Super.MainVideoContainer.PhotoFromLiveVideo(false);
                }
                break;
                
                case "CUSTOM_START_RECORDING":
                {
                    // Recording gets two empty strings and true. Stop and pause call the shared
                    // video container directly.
                    Super.MainVideoContainer.Record("", "", true);
                }
                break;
                
                case "CUSTOM_STOP_RECORDING":
                {
                    Super.MainVideoContainer.LiveVideoStop();    
                }
                break;
                
                case "CUSTOM_PAUSE_RECORDING":
                {
                    Super.MainVideoContainer.Pause(true);
                }
                break;
                
                case "DATAVIEWS_SIMPLEGROUPING":
                {
                    // The clicked tool is the state button itself, so Checked already holds the
                    // new state. Turning simple grouping on first turns custom grouping off and
                    // unchecks its button. Turning it off leaves custom grouping as it is.
                    var targetTool = (StateButtonTool)tool;
                    if (targetTool.Checked)
                    {
                        FormBase.ActiveForm.ToggleCustomGrouping(false);
                        ((StateButtonTool)tlbrManager.Tools["DATAVIEWS_CUSTOMGROUPING"]).InitializeChecked(false);
                    }
                    FormBase.ActiveForm.ToggleSimpleGrouping(targetTool.Checked);
                }
                break;
                case "DATAVIEWS_CUSTOMGROUPINGFORM":
                {
                    // The custom grouping form and applying custom grouping are delegated as they
                    // are.
                    OpenCustomGroupingForm();
                }
                break;
                case "DATAVIEWS_CUSTOMGROUPING":
                {
                    ApplyCustomGrouping();
                }
                break;
                case "SNAP_PIPES_TO_NODES":
                {
                    SnapPipesToNodes();
                }
                break;
                case "MEDIA_RENAMING_SETTINGS":
                case "MEDIA_RENAMING_SECTION":
                case "MEDIA_RENAMING_LATERAL":
                case "MEDIA_RENAMING_PROJECT":
                case "MEDIA_RENAMING_NODE":
                case "MEDIA_RENAMING_SIMULATION":
                {
                    // The tag must be a VxButtonTag, or the case ends. Its TagValue is cast to
                    // RenamingAction and the facade's work is awaited, so ToolClick resumes only
                    // after renaming finishes.
                    var btnTag = ((SubObjectBase)tlbrManager.Tools[s]).Tag as VxButtonTag;
                    if (btnTag == null)
                    {
                        break;
                    }

                    await new MediaRenamingFacade().HandleActionAsync((RenamingAction)btnTag.TagValue);
                } 
                break;
                
                default:
                {
                    // Unknown command or handled elsewhere!
                    
                    if (s.IndexOf("_Plugin_", 0, StringComparison.InvariantCultureIgnoreCase) == -1)
                    {
                        // Keys containing _Plugin_, in any case, are ignored here. A THEMEDMAP_
                        // key runs a group-by query named by the tool's Tag string, or, when that
                        // is null or empty, by the key without its ten-character prefix:
                        // THEMEDMAP_MATERIAL gives MATERIAL.
                        if (s.StartsWith("THEMEDMAP_"))
                        {
                            var key = tool.Tag as string;

                            GroupByHandling.RunQuery(string.IsNullOrEmpty(key) ? s.Substring(10) : key, tool.SharedProps.Caption);
                        }
                        else
                        {
                            // Any other unmatched key shows its caption and internal key to the
                            // user.
                            VXMessageBox.Show(string.Format("Request function \"{0}\"\nInteral key: {1}", tool.SharedProps.Caption, s), "ValvaRia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            break;
        #endregion
            
            #region Pipeline
                // Cases placed after default still match. C# picks a case by value, not by
                // position, so default only receives keys that no label names.
                case "MOVE_INSPECTION":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.MoveInspection);
                    RunFunction_MoveInspection();
                }
                break;
            
                case "PIPELINESPLIT":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.PipelineSplit);
                    RunFunction_PipelineSplit();
                }
                break;
            
                case "CALCULATE_INVERT_LEVELS":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.CalculateInvertLevels);
                    CalculateInvertLevels();
                }
                break;
            
                case "COMBINEABANDONED":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.CombineAbandoned);
                    RunFunction_CombineAbandoned();
                }
                break;
                
                // Most pipeline and work order keys follow one pattern: report a module, then hand
                // over to one helper, with no guard in this case.
                case "MAIN_CONTRACTORSETTINGS":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.ContractorSettings);
                    RunFunction_ContractorSettings();
                }
                break;
            
                case "WORKORDER_MANAGE":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.WorkOrderManage);
                    RunFunction_WorkOrderManage();
                }
                break;
                
                case "WORKORDER_JOBOVERVIEW":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.WorkOrderJobOverview);
                    RunFunction_WorkOrderJobOverview();
                }
                break;
                
                case "WORKORDER_GAEBIMPORT":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.WorkOrderGaebImport);
                    RunFunction_WorkOrderGAEBImport();
                }
                break;
                
                case "WORKORDER_GROUPEXPORT":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.WorkOrderGroupExport);
                    RunFunction_WorkOrderGroupExport();
                }
                break;
                
                case "WORKORDER_CREATEINVOICE":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.WorkOrderCreateInvoice);
                    using WorkOrderInvoiceManagementDialog form = new WorkOrderInvoiceManagementDialog();
                    form.ShowDialog();
                }
                break;

                case "MACROS_MANAGE":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.MacrosManage);
                    RunFunction_MacroManager();
                }
                break;

                case "RAUSCH_VIEWER":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.RauschViewer);
                    RunFunction_RauschViewer();
                }
                break;

                case "SPIRALLO_SCAN":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.SpiralloScan);
                    RunFunction_Spirallo();
                }
                break;

                case "RAUSCH_SCANNER":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.RauschScanner);
                    RunFunction_RauschScanner();
                }
                break;
                
                case "WORK_ORDER_WIZARD":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.WorkOrderWizard);
                    RunFunction_WorkOrderWizard();
                }
                break;
                
                case "WORK_ORDER_UPDATETOCATALOG":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.WorkOrderUpdateToCatalog);
                    RunFunction_WorkOrderUpdateToCatalog();
                }
                break;
                
                case "WORK_ORDER_LOGIC_QUERIES":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.WorkOrderLogicQueries);
                    RunFunction_WorkOrderQueries();
                }
                break;
                
                case "WORK_ORDER_LOGIC_QUERIES_EXECUTE":
                {
                    // Shares the WorkOrderLogicQueries module with the query editor key above.
                    VXMonitoringGateway.UseModule(StatisticsModule.WorkOrderLogicQueries);

                    var activeWorkOrderPositionsPanel = FormBase.ActiveForm.CurrentWorkOrderPositionsPanel;

                    // Without a work order positions panel on the active form, nothing is
                    // executed.
                    if (activeWorkOrderPositionsPanel == null)
                    {
                        break;
                    }

                    activeWorkOrderPositionsPanel.ExecuteQuery();
                }
                break;
                
                case "WORK_ORDER_PRINT_PLANNED_METHOD":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.WorkOrderPlannedMethods);
                    RunFunction_WorkOrderPlannedMethods();
                }
                break;
                
                case "WORK_ORDER_PRINT_EXPORT_CATALOG":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.ExportRehabCatalog);
                    ExportRehabCatalogToCsv();
                }
                break;
                
                case "WORKORDER_TRANSFER":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.WorkOrderTransfer);
                    RunFunction_WorkOrderTransfer();
                }
                break;
                
                case "WORK_ORDER_MASSPLANNING":
                {
                    // Mass planning, job position costs and media deletion run without a usage
                    // report.
                    RunFunction_WorkOrderMassplanning();
                }
                break;

                case "WORK_ORDER_JOBPOS_COSTS":
                {
                    ShowJobPositionCosts();
                }
                break;

                case "MEDIA_DELETE":
                {
                    DeleteObservationMedia();
                }
                break;

                case "WORK_ORDER_REHAB_PLANNING_DONE":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.WorkOrderRehabPlanningDone);
                    RunFunction_WorkOrderRehabPlanningDone();
                }
                break;
                
                case "WORKORDER_DOWNLOADMAN":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.DownloadManager);

                    // Unlike the converter, this program is started without watching its exit, and
                    // no reload follows.
                    var targetPath = Path.Combine(Application.Environment.ProgramRoot, @"Assemblies\ValvaRiaTransfer.exe");
                    if (File.Exists(targetPath))
                    {
                        Process.Start(targetPath);
                    }
                    else
                    {
                        VXMessageBox.Show(TORLATIX.Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "CallDownloadMan", "The download manager is not installed correctly"), Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                break;
                case "MAIN_GLOBALMETA":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.GlobalMeta);
                    RunFunction_GlobalMetaEditor();
                }
                break;

                // Sonar
                case "MEASSUREMENT_SONARRECORDER":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.SonarRecorder);
                    // Recorder and viewer share RunFunction_Sonar and differ only in isRecorder
                    // and the module.
                    RunFunction_Sonar(isRecorder: true);
                }
                break;
                case "MEASSUREMENT_SONARVIEWER":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.SonarViewer);
                    RunFunction_Sonar(isRecorder: false);
                }
                break;

                // Laser
                case "SCAN_LASERS":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.LaserScan);
                    RunFunction_LaserScan();
                }
                break;

                // Extensions
                case "EXT_SCANNERS":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.Unfolding);
                    RunFunction_Unfolding();
                }
                break;

                case "EXT_SPIRALLO_SCAN":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.ExtSpiralloScan);
                    RunFunction_ExtSpirallo();
                }
                break;
            
                case "EXT_CS_SCANNER":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.CleverScan);
                    RunFunction_CleverScan();
                }
                break;
                
                case "EXT_CS_SCANNER_BULKLOAD":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.CleverScanBulkLoad);

                    // Bulk import needs an open project. The form is disposed by its using
                    // declaration after the dialog.
                    if (WCProject.CurrentProject == null)
                    {
                        break;
                    }

                    using var cleverScanBulkImportForm = new CleverScanBulkImportForm();
                    cleverScanBulkImportForm.ShowDialog();
                }
                break;

                // Auto laterals
                case "AUTOLATERALS":
                {
                    VXMonitoringGateway.UseModule(StatisticsModule.AutoLaterals);

                    // Needs an active MDI child and AradexCreateAdd. A false result from the
                    // permission helper ends the case.
                    if (ActiveMdiChild == null)
                    {
                        break;
                    }

                    if (!PermissionExtensionsUI.HasRequiredPermissionWithNotification(Application.CurrentUser, PermissionType.AradexCreateAdd))
                    {
                        break;
                    }

                    FormBase.ActiveForm.AutoLaterals(true);
                }
                break;

                case "AUTO_CREATE_CONNECTIONS_EXECUTE":
                {
                    if (ActiveMdiChild == null)
                    {
                        break;
                    }
                    
                    // Guarded only by an active MDI child. The work runs inside a user database
                    // context.
                    WCProject.CurrentProject.UserDatabase.ExecuteAction((WCUSEREntities context) =>
                    {
                        // The service receives a Func instead of an inspection, so the selection
                        // is read when the service calls it. ActiveSecLatNod "SEC" gives the
                        // section inspection, "LAT" gives the lateral inspection, and anything
                        // else gives null.
                        AutoCreateLateralsService.ExecuteAutoCreateConnections(WCProject.CurrentProject.ThisProject, context, new Func<SECINSP>(() =>
                        {
                            ICurrentData currentProjectData = WCProject.CurrentProject.ProjectModel;
                            
                            var isSectionSelected = WCProject.CurrentProject?.ActiveSecLatNod == "SEC";
                            var isLateralSelected = WCProject.CurrentProject?.ActiveSecLatNod == "LAT";

                            if (isSectionSelected)
                            {
                                return currentProjectData.GetSectionInspection();
                            }

                            if (isLateralSelected)
                            {
                                return currentProjectData.GetLateralInspection();
                            }

                            return null;
                        }));
                    });
                }
                break;
                
                case "AUTO_CREATE_CONNECTIONS_SETTINGS":
                {
                    if (ActiveMdiChild == null)
                    {
                        break;
                    }

                    using SettingsForm settingsForm = new();
                    // The closing callback is set before ShowDialog so it is in place when the
                    // settings panel closes. The form is disposed when the block ends.
                    settingsForm.SettingsPanel.Closing = CheckSelectedPatternAndHideAutoLaterals;
                    settingsForm.ShowDialog();
                }
                break;
            #endregion
        }
    }
}
