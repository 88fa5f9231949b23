/*
 * Opens the modal observation entry dialog for a new or edited observation of the active form's
 * inspection, and handles what that dialog reports back. NewObservation and EditObservation both
 * go through ObservationDialogNewAndEdit, which first checks the inspection, loads its catalog and
 * applies the BRAREZA status rule, then shows the dialog. While the dialog is modal, its created
 * and edited events reach handlers in this class. Those handlers move clip and CSC media off a
 * dummy observation and delete it, update water levels or node entries by catalog and type, attach
 * queued live-video photos, and re-raise the service's own events. The open dialog, the photo
 * queue and the recording flag (fed by Messaging) are shared across calls, and a finally block
 * resets them after every dialog session.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.OBS_CONTROLS;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Synchronization;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow
{
   public class ObservationWindowService : IDisposable
   {
      /// <summary>
      /// Set only while ObservationDialogNewAndEdit holds a dialog, and nulled in its finally
      /// block; UpdateParameters uses it to reach the dialog that is open.
      /// </summary>
      private ObservationEntryDialog _currentObservationDialog;

      /// <summary>
      /// Serves as the translation scope for every message box text shown by this class.
      /// </summary>
      private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.FormBase";

      /// <summary>
      /// The constructor is private, so this is the only instance, and its Messaging subscription
      /// lasts until Dispose is called.
      /// </summary>
      public static ObservationWindowService Instance { get; } = new ObservationWindowService();

      /// <summary>
      /// Both flags become true when the dialog session starts and false in its finally block;
      /// AddPendingPhotos briefly clears the second one.
      /// </summary>
      public bool IsDialogShown { get; private set; }
      public bool IsAddingOrEditingObservation { get; private set; }

      private ILogger _logger = Logger.Get<ObservationWindowService>(VXComponent.ObservationWindow);
      /// <summary>
      /// Photo files taken from live video before the observation existed; AddObservationPhoto
      /// keeps at most two, and they are attached when an observation is created or edited.
      /// </summary>
      private List<string> _observationPhotos = new List<string>();
      /// <summary>
      /// Tracks the Messaging recording messages; OnObservationCreated reads it to decide whether
      /// to announce an ending observation.
      /// </summary>
      private bool _isVideoRecording;

      /// <summary>
      /// Raised after the state flags are set and before the dialog is built;
      /// ObservationWindowClosed is raised from the finally block, so it also follows errors and
      /// early returns inside the try.
      /// </summary>
      public event EventHandler ObservationWindowOpening;
      public event EventHandler ObservationWindowClosed;
      public event EventHandler<IObservation> ObservationCreated;
      public event EventHandler<ObservationEditedArgs> ObservationEdited;

      private ObservationWindowService()
      {
         // Subscribing here lets the recording flag follow VideoRecordingPressed and
         // VideoRecordStopped for the whole life of the singleton.
         Messaging.NewMessage += MessagingOnNewMessage;
      }

      /// <summary>
      /// Convenience overload for a known distance that is not a scan-based observation; it always
      /// passes a non-null distance, so the dialog's own distance is overridden.
      /// </summary>
      public ObservationDialogResult NewObservation(IObjectInspection inspection, decimal distance, List<Tuple<ParamTypeFlag, string>> parameters = null, string obsCode = null)
      {
         return NewObservation(inspection, distance, false, null, parameters, obsCode);
      }

      /// <summary>
      /// A null distance leaves the distance the dialog computes by itself unchanged.
      /// </summary>
      public ObservationDialogResult NewObservation(IObjectInspection inspection, decimal? distance = null, bool isScanExObservation = false, CleverScanObservationInfo cleverScanObservationInfo = null, List<Tuple<ParamTypeFlag, string>> parameters = null, string obsCode = null)
      {
         if (inspection == null)
         {
            return ObservationDialogResult.Error;
         }

         // The active form's model must implement IObservationObjectModel, or the cast throws
         // before any dialog opens.
         var currentVx = (IObservationObjectModel)FormBase.ActiveForm.Model;        

         var result = ObservationDialogNewAndEdit(currentVx, inspection, null, isScanExObservation, cleverScanObservationInfo, parameters, obsCode, distance);

         // These messages are spread whatever the dialog result was, including Cancelled and
         // Error.
         Messaging.SpreadMessage(this, Messages.ResetObservationView);
         Messaging.SpreadMessage(this, Messages.DblClick);

         return result;
      }

      /// <summary>
      /// When clever-scan data is given, its depth, clock positions and time are written into the
      /// observation before the dialog opens, so the dialog starts from those values.
      /// </summary>
      public ObservationDialogResult EditObservation(IObservation observationToEdit, bool isScanExObservation = false, CleverScanObservationInfo cleverScanObservationInfo = null, List<Tuple<ParamTypeFlag, string>> updateParameters = null)
      {
         if (observationToEdit == null)
         {
            return ObservationDialogResult.Error;
         }

         if (cleverScanObservationInfo != null)
         {
            observationToEdit.SetValue("OBS_Depth", cleverScanObservationInfo.DepthInProjectUnit);
            observationToEdit.OBS_ClockPos1 = cleverScanObservationInfo.ClockPositionFrom;
            observationToEdit.OBS_ClockPos2 = cleverScanObservationInfo.ClockPositionTo;
            observationToEdit.OBS_TimeCtr = cleverScanObservationInfo.ObservationTime;
         }

         var currentVx = (IObservationObjectModel)FormBase.ActiveForm.Model;
         // The inspection comes from the model's CurrentInspection and not from the observation
         // being edited.
         var result = ObservationDialogNewAndEdit(currentVx, currentVx.CurrentInspection, observationToEdit, isScanExObservation, cleverScanObservationInfo, updateParameters);

         // ObservationEdited fires only on Success and carries the clever-scan context when there
         // is one; the dialog's own edited event has already been handled by OnObservationEdited.
         if (result.Type == ObservationResultType.Success)
         {
            ObservationEdited?.Invoke(this, new ObservationEditedArgs(result.Observation, result, cleverScanObservationInfo?.Context));
         }

         Messaging.SpreadMessage(this, Messages.DblClick);

         return result;
      }

      /// <summary>
      /// Shared path for new and edited observations. It returns early when there is no inspection,
      /// the inspection is marked old (Cancelled), no catalog is found or the LACP check fails.
      /// When a dialog is already open and parameters are given, it forwards them to that dialog
      /// instead of opening another one. Otherwise it shows a dialog and returns the dialog's
      /// Result, or Error if an exception is thrown.
      /// </summary>
      private ObservationDialogResult ObservationDialogNewAndEdit(IObservationObjectModel observationObjectModel, IObjectInspection inspection, IObservation observationToEdit, bool isScanExObservation, CleverScanObservationInfo cleverScanObservationInfo, List<Tuple<ParamTypeFlag, string>> updateParameters, string selectedObsCode = null, decimal? distance = null)
      {
         // Stays true when UpdateAndSaveObservation returns early, so the finally block removes
         // the handlers on that path as well.
         var eventsSubscribed = false;

         _logger.Debug("Enter method");

         if (inspection == null)
         {
            _logger.Debug("Exit (inspection is null)");
            return ObservationDialogResult.Error;
         }

         if (inspection.V_INS_Old)
         {
            _logger.Debug("Exit (inspection.V_INS_Old)");
            return ObservationDialogResult.Cancelled;
         }

         var catalog = ObservationCatalogs.EnsureLoaded(inspection.INS_Catalog_REF);
         if (catalog == null)
         {
            _logger.Debug("Exit (catalog is null)");
            VXMessageBox.Show(Translation.Msg(CLASS_NAME, "CatalogXMLNotFound", "Catalog XML file not found."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return ObservationDialogResult.Error;
         }

         if (!ValidateLACP(catalog, inspection))
         {
            _logger.Debug("Exit (ValidateLACP returns false)");
            return ObservationDialogResult.Error;
         }

         var form = Super.TheMainForm;

         // Scan-driven calls can arrive while the main window is minimized or in the background,
         // so it is restored and brought forward before the modal dialog is shown over it.
         if (isScanExObservation || cleverScanObservationInfo != null)
         {
            if (form.WindowState == FormWindowState.Minimized)
            {
               form.WindowState = FormWindowState.Normal;
            }
            form.Activate();
         }

         // A hand edit (not from ScanEx) locks ScanEx and tells it which observation is being
         // checked; ScanExInteraction.Unlock runs in the finally block of the dialog session.
         if (observationToEdit != null && !isScanExObservation)
         {
            _logger.Debug("Send Lock and CheckObservation to ScanExInteraction");
            ScanExInteraction.Lock();
            ScanExInteraction.CheckObservation(observationToEdit);
         }

         // NOTE: The main purpose: Moving the cursor from the DataGridView to the VideoFrame.
         //       Writing it here is effectively making possible to close the current observation entry window with a "snap" and no animation.
         //       If we won't do it here, the WaitCursor will shown on the closing window during closing. (and a down flickering).
         Cursor.Current = Cursors.WaitCursor;

         // Update the existing dialog with the new parameters instead of creating a new one
         if (_currentObservationDialog != null && updateParameters != null)
         {
            _logger.Debug("Update parameters on current observation dialog");
            UpdateParameters(updateParameters);
            return ObservationDialogResult.Error;
         }

         try
         {
            _logger.Debug("Start preparing ObservationEntryDialog");
            IsDialogShown = true;
            IsAddingOrEditingObservation = true;
            ObservationWindowOpening?.Invoke(this, EventArgs.Empty);
            _logger.Debug("ObservationWindowOpening proceeded");

            // A dummy observation found for the inspection is used as the observation to edit when
            // no other one was given, so the dialog fills in that placeholder.
            var dummyObservation = ObservationEntryDialogService.FindDummyObservation(inspection.INS_PK, inspection is NODINSP);
            var dummyObservationFound = dummyObservation != null;

            if (dummyObservationFound && observationToEdit == null)
            {
               observationToEdit = dummyObservation;
            }

            // Playback is paused, when the setting allows it, for a new observation and for any
            // session in which a dummy exists, including a hand edit of some other observation.
            if (observationToEdit == null || (observationToEdit != null && dummyObservationFound)) // New observation - we need to pause the session
            {
               if (UISettings.Current.GeneralSettings_PauseRecObsEntry)
               {
                  _logger.Debug("Pausing video");
                  Super.MainVideoContainer.Pause(false);
               }
            }

            // At this point no dialog was open beforehand, so the total water level is shown only
            // for parameter-driven calls.
            bool showTotalWaterLevel = updateParameters != null;
            _logger.Debug("Instantiating ObservationEntryDialog");
            using (var observationEntryDialog = new ObservationEntryDialog(WCProject.CurrentProject.UserDatabase, observationObjectModel, catalog, showTotalWaterLevel, cleverScanObservationInfo, inspection, observationToEdit))
            {
               _logger.Debug("Successfully instantiated");

               // Recorded before the handlers are attached, so UpdateParameters and the finally
               // block can reach this dialog.
               _currentObservationDialog = observationEntryDialog;
               observationEntryDialog.StartPosition = FormStartPosition.Manual;

               // Both handlers are called while ShowDialog or UpdateAndSaveObservation runs, with
               // the dialog's database context.
               observationEntryDialog.ObservationCreated += OnObservationCreated;
               observationEntryDialog.ObservationEdited += OnObservationEdited;

               eventsSubscribed = true;

               if (!string.IsNullOrEmpty(selectedObsCode))
               {
                  _logger.Debug("Calling ObservationEntryDialog.OpenCode");
                  observationEntryDialog.OpenCode(selectedObsCode);
               }

               // Example: a distance of 12.5 replaces the dialog's value, while null assigns the
               // dialog's current value back to it.
               observationEntryDialog.Distance = distance ?? observationEntryDialog.Distance;

               // Handle updating of an existing observation
               if (observationToEdit != null && updateParameters != null)
               {
                  _logger.Debug("Calling ObservationEntryDialog.UpdateAndSaveObservation");
                  observationEntryDialog.UpdateAndSaveObservation(updateParameters);
                  return observationEntryDialog.Result;
               }


               // A new observation with parameters is pre-filled and then shown to the user.
               if (updateParameters != null)
               {
                  _logger.Debug("Calling ObservationEntryDialog.UpdateParameters");
                  observationEntryDialog.UpdateParameters(updateParameters);
               }

               _logger.Debug("Calling ObservationEntryDialog.ShowDialog");
               // Blocks until the dialog closes, with the main form as owner; the created and
               // edited handlers run during this call.
               observationEntryDialog.ShowDialog(Super.TheMainForm);
               _logger.Debug("Finished ObservationEntryDialog.ShowDialog");

               // Removing the handlers here and clearing eventsSubscribed keeps the finally block
               // from removing them a second time.
               observationEntryDialog.ObservationCreated -= OnObservationCreated;
               observationEntryDialog.ObservationEdited -= OnObservationEdited;

               eventsSubscribed = false;

               _logger.Debug($"Finished method with {observationEntryDialog.Result.Type}");
               return observationEntryDialog.Result;
            }
         }
         catch (Exception exception)
         {
            // Any exception from building, filling or showing the dialog is logged and turned into
            // Error; the finally block still runs.
            _logger.Exception(exception);
            return ObservationDialogResult.Error;
         }
         finally
         {
            _logger.Debug("Start Finalizing");

            if (eventsSubscribed && _currentObservationDialog != null)
            {
               _logger.Debug("Unsubscribe from events");
               _currentObservationDialog.ObservationCreated -= OnObservationCreated;
               _currentObservationDialog.ObservationEdited -= OnObservationEdited;
            }

            IsDialogShown = false;
            IsAddingOrEditingObservation = false;
            // Photos the handlers did not use are dropped from the queue here; their files stay on
            // disk.
            _observationPhotos.Clear();
            _logger.Debug($"Notify {nameof(ObservationWindowClosed)}");
            ObservationWindowClosed?.Invoke(this, EventArgs.Empty);
            _logger.Debug($"{nameof(ObservationWindowClosed)} proceeded");
            // Cleared only after ObservationWindowClosed, so listeners to that event still see the
            // dialog reference.
            _currentObservationDialog = null;

            _logger.Debug($"Send Unlock to ScanExIntegration");
            ScanExInteraction.Unlock();
            _logger.Debug($"Finished Unlock to ScanExIntegration");

            // push back our original cursor to the VideoFrame
            Cursor.Current = Cursors.Default;
            _logger.Debug("Finished finalizing");
         }
      }

      /// <summary>
      /// Does nothing when no entry dialog is open.
      /// </summary>
      public void UpdateParameters(List<Tuple<ParamTypeFlag, string>> updateParameters)
      {
         _currentObservationDialog?.UpdateParameters(updateParameters);
      }

      /// <summary>
      /// Runs for the dialog's edited event. It attaches queued photos first, then runs the section
      /// or node handling; observations of any other type get only the photos. It raises
      /// ObservationCreated when the change created a new observation.
      /// </summary>
      private void OnObservationEdited(ObservationEntryDialog observationDialog, WCUSEREntities userDbContext, ObservationChangedData observationChangedData)
      {
         AddPendingPhotos(userDbContext, observationChangedData.Observation);

         switch (observationChangedData.Observation)
         {
            case SECOBS obs:
               OnEditSectionObservation(userDbContext, observationChangedData);
               break;
            case NODOBS obs:
               OnEditNodeObservation(userDbContext, observationChangedData);
               break;
         }

         if (observationChangedData.IsNewObservation)
         {
            ObservationCreated?.Invoke(this, observationChangedData.Observation);
         }
      }

      /// <summary>
      /// The flag reads false while the photos are added and gets its earlier value back
      /// afterwards; the queue is emptied even when it held no photos.
      /// </summary>
      private void AddPendingPhotos(WCUSEREntities userDbContext, IObservation observation)
      {
         var oldState = IsAddingOrEditingObservation;

         IsAddingOrEditingObservation = false;
         if (_observationPhotos.Count > 0)
         {
            _observationPhotos.ForEach(photoFile => { FormBase.ActiveForm.AddObservationPhotoFromLiveVideo(photoFile, userDbContext, observation); });
         }

         _observationPhotos.Clear();
         IsAddingOrEditingObservation = oldState;
      }

      /// <summary>
      /// Same rule as OnNewSectionObservation: only NORVAR catalogs whose custom type contains
      /// "145" or "234" trigger a water-level update for the whole inspection, followed by a reload
      /// of the active model's observations.
      /// </summary>
      private void OnEditSectionObservation(WCUSEREntities userDbContext, ObservationChangedData observationChangedData)
      {
         var observation = (SECOBS)observationChangedData.Observation;
         // A missing catalog reference is looked up as Guid.Empty; when no helper is returned, the
         // user is told and nothing is updated.
         var catalog = CatalogHelper.GetCatalogHelper(observation.ParentInspection.INS_Catalog_REF ?? Guid.Empty);

         if (catalog == null)
         {
            VXMessageBox.Show(Translation.Msg(CLASS_NAME, "CatalogXMLNotFound", "Catalog XML file not found."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
         }

         if (catalog.Catalog.BaseType == "NORVAR")
         {
            if (catalog.Catalog.CustomType.Contains("145") || catalog.Catalog.CustomType.Contains("234"))
            {
               var currentVx = (IObservationObjectModel)FormBase.ActiveForm.Model;
               ObservationWindowHelpers.UpdateWaterLevels(userDbContext, observation.ParentInspection);
               currentVx.GetObservations();
            }
         }
      }

      /// <summary>
      /// Runs for the dialog's created event. It first takes media from a dummy observation, then
      /// announces an ending observation while recording, runs the node or section handling,
      /// attaches queued photos and raises ObservationCreated.
      /// </summary>
      private void OnObservationCreated(ObservationEntryDialog observationDialog, WCUSEREntities userDbContext, ObservationChangedData observationChangedData)
      {
         var newObservation = observationChangedData.Observation;

         // The first dummy among the parent inspection's observations, if any, is the placeholder
         // that may hold media recorded before this observation existed.
         var dummyObservation = newObservation.ParentInspection.Observations.FirstOrDefault(o => o.V_IsDummyObservation);

         List<Guid> transferredMediaIds = new List<Guid>();
         if (dummyObservation != null)
         {
            var dummyMediaModified = false;

            // Only media that is not deleted counts; at most one clip ("CLI") and one CSC item
            // move over, each setting the matching flag on the new observation.
            var clipMedia = dummyObservation.AssociatedMedia.FirstOrDefault(m => m.OMM_Type == "CLI" && m.OMM_Deleted == null);
            if (clipMedia != null)
            {
               clipMedia.ParentObservation = newObservation;
               newObservation.V_OBS_Clip = true;
               transferredMediaIds.Add(clipMedia.OMM_PK);
               dummyMediaModified = true;
            }

            var clScMedia = dummyObservation.AssociatedMedia.FirstOrDefault(m => m.OMM_Type == "CSC" && m.OMM_Deleted == null);
            if (clScMedia != null)
            {
               clScMedia.ParentObservation = newObservation;
               newObservation.V_OBS_CleverScan = true;
               transferredMediaIds.Add(clScMedia.OMM_PK);
               dummyMediaModified = true;
            }

            // The dummy is removed from the dialog's model and deleted only when media actually
            // moved; a dummy with nothing to move is left in place.
            if (dummyMediaModified)
            {
               observationDialog.ObservationsModel.Observations.Remove(dummyObservation.OBS_PK);
               RemoveDummyObservation(userDbContext, dummyObservation, transferredMediaIds);
            }
         }

         // Announced only while recording, when the new observation counts as an ending one and
         // the inspection has more than one observation; the message says whether it is an
         // abandoned observation and carries the database context.
         if (_isVideoRecording && ObservationWindowHelpers.IsEndingObservation(newObservation) && newObservation.ParentInspection.Observations.Count() > 1)
         {
            Messaging.SpreadMessage(this, Messages.ObservationFinishedBetweenDefects, ObservationWindowHelpers.IsAbandonedObservation(newObservation), userDbContext);
         }

         switch (newObservation)
         {
            case NODOBS nodObservation:
               OnNewNodeObservation(userDbContext, nodObservation);
               break;
            case SECOBS secObservation:
               OnNewSectionObservation(userDbContext, secObservation);
               break;
         }

         // This is a fallback to assosiate photos with the new observation - the observation ID wasn't known during the live video
         AddPendingPhotos(userDbContext, newObservation);

         ObservationCreated?.Invoke(this, newObservation);
      }

      /// <summary>
      /// Everything that is not a SECOBS goes down the node path through an "as" cast.
      /// </summary>
      private void RemoveDummyObservation(WCUSEREntities userDbContext, IObservation dummyObservation, List<Guid> transferredMediaIds)
      {
         switch (dummyObservation)
         {
            case SECOBS obs:
               RemoveDummySectionObservation(userDbContext, obs, transferredMediaIds);
               break;
            default:
               RemoveDummyNodeObservation(userDbContext, dummyObservation as NODOBS, transferredMediaIds);
               break;
         }
      }


      private void RemoveDummySectionObservation(WCUSEREntities userDbContext, SECOBS dummyObservation, List<Guid> transferredMediaIds)
      {
         // Remove all media that is associated with the dummy observation
         // Our current observation entry data contains references to the observation -
         // we need to either remove the media or transfer them to the new one.
         // Otherwise we will be trying to add, with duplicated key exception during save
         userDbContext.SECOBSMM
            .Where(media => media.OMM_Observation_FK == dummyObservation.OBS_PK
            && !transferredMediaIds.Contains(media.OMM_PK))
            .ToList()
            .ForEach(media => userDbContext.SECOBSMM.DeleteObject(media));

         // Delete the dummy observation
         userDbContext.SECOBS.DeleteObject(dummyObservation);
      }

      private void RemoveDummyNodeObservation(WCUSEREntities userDbContext, NODOBS dummyObservation, List<Guid> transferredMediaIds)
      {
         // Remove all media that is associated with the dummy observation
         // Our current observation entry data contains references to the observation -
         // we need to either remove the media or transfer them to the new one.
         // Otherwise we will be trying to add, with duplicated key exception during save
         userDbContext.NODOBSMM
            .Where(media => media.OMM_Observation_FK == dummyObservation.OBS_PK
            && !transferredMediaIds.Contains(media.OMM_PK))
            .ToList()
            .ForEach(media => userDbContext.NODOBSMM.DeleteObject(media));

         // Delete the dummy observation
         userDbContext.NODOBS.DeleteObject(dummyObservation);
      }

      /// <summary>
      /// Called for a newly created section observation; the catalog rule is the same as in
      /// OnEditSectionObservation.
      /// </summary>
      private void OnNewSectionObservation(WCUSEREntities userDbContext, SECOBS observation)
      {
         var catalog = CatalogHelper.GetCatalogHelper(observation.ParentInspection.INS_Catalog_REF ?? Guid.Empty);

         if (catalog == null)
         {
            VXMessageBox.Show(Translation.Msg(CLASS_NAME, "CatalogXMLNotFound", "Catalog XML file not found."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
         }

         if (catalog.Catalog.BaseType == "NORVAR")
         {
            if (catalog.Catalog.CustomType.Contains("145") || catalog.Catalog.CustomType.Contains("234"))
            {
               var currentVx = (IObservationObjectModel)FormBase.ActiveForm.Model;
               ObservationWindowHelpers.UpdateWaterLevels(userDbContext, observation.ParentInspection);
               currentVx.GetObservations();
            }
         }
      }

      /// <summary>
      /// Only observations whose code type flags include the NodeEntry bit update the node entry
      /// and section, and they are always treated as new here.
      /// </summary>
      private void OnNewNodeObservation(WCUSEREntities userDbContext, NODOBS efObservation)
      {
         if (CoreLib.BitMaskTest(CoreLib.DataField(efObservation.OBS_CodeTypeFlags), (Int64)CodeTypeFlag.NodeEntry))
         {
            NodeEntrySynchronizer.UpdateNodeEntryAndSection(userDbContext, efObservation, true);
         }
      }

      /// <summary>
      /// Same NodeEntry test as OnNewNodeObservation, but passes whether this change created the
      /// observation.
      /// </summary>
      private void OnEditNodeObservation(WCUSEREntities userDbContext, ObservationChangedData observationChangedData)
      {
         var observation = (NODOBS)observationChangedData.Observation;

         if (CoreLib.BitMaskTest(CoreLib.DataField(observation.OBS_CodeTypeFlags), (Int64)CodeTypeFlag.NodeEntry))
         {
            NodeEntrySynchronizer.UpdateNodeEntryAndSection(userDbContext, observation, observationChangedData.IsNewObservation);
         }
      }

      /// <summary>
      /// Returns false, after a warning, only for BRAREZA catalogs whose custom type contains
      /// "LACP-7" when a section inspection has a non-empty state other than "CI"; node inspections
      /// and empty states always pass.
      /// </summary>
      private bool ValidateLACP(CatalogHelper catalog, IObjectInspection inspection)
      {
         if (catalog.Catalog?.BaseType == "BRAREZA"
            && (catalog.Catalog?.CustomType ?? "").ContainsCaseLess("LACP-7"))
         {
            string inspectionState = string.Empty;
            if (inspection.Type == ObjectType.Section)
            {
               inspectionState = inspection.INS_State;
            }

            if (!string.IsNullOrEmpty(inspectionState) && !inspectionState.EqualsCaseLess("CI"))
            {
               // Finds the display text for the state through the "detail_s_inspection" view's
               // INS_State column value list; if no item matches, the text stays null in the
               // warning.
               var goodRecordingStatusCol = WCProject.CurrentProject.CurrentTemplateLateral.Views
                  .FirstOrDefault(view => view.Name == "detail_s_inspection").Columns
                  .FirstOrDefault(x => x.BoundProperty.PropertyName.Equals("INS_State") && x.ValueListName != null);
               var statusValueList = goodRecordingStatusCol.GetValueList(WCProject.CurrentProject.CurrentTemplateLateral, true);
               string inspectionStateText = null;
               foreach (var state in statusValueList.ValueListItems)
               {
                  if (inspectionState.Equals(state.DataValue))
                  {
                     inspectionStateText = state.DisplayText;
                     break;
                  }
               }
               VXMessageBox.Show(Translation.Txt(CLASS_NAME,
                  "BRAREZAInspectionStatus_ErrorMessage",
                  "Observations and/or defect codes are not permitted by BRAREZA when the Inspection status is set to \"{0}\"",
                  inspectionStateText),
                  TORLATIXCommon.Application.Title,
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
               return false;
            }
         }

         return true;
      }

      /// <summary>
      /// Only the two recording messages change state; every other message type is ignored.
      /// </summary>
      private void MessagingOnNewMessage(object sender, Messages messageType, params object[] args)
      {
         switch (messageType)
         {
            case Messages.VideoRecordingPressed:
               _isVideoRecording = true;
               break;
            case Messages.VideoRecordStopped:
               _isVideoRecording = false;
               break;
         }
      }

      /// <summary>
      /// Disposes a dialog that is still open and detaches from Messaging; the static Instance
      /// still refers to this object afterwards.
      /// </summary>
      public void Dispose()
      {
         _currentObservationDialog?.Dispose();
         Messaging.NewMessage -= MessagingOnNewMessage;
      }

      /// <summary>
      /// Keeps only the two newest photos. Example: adding a, b and then c deletes file a from disk
      /// if it exists and leaves [b, c] in the queue.
      /// </summary>
      internal void AddObservationPhoto(string photoFile)
      {
         _observationPhotos.Add(photoFile);
         if (_observationPhotos.Count > 2)
         {
            if (System.IO.File.Exists(_observationPhotos[0]))
            {
               System.IO.File.Delete(_observationPhotos[0]);
            }

            _observationPhotos.RemoveAt(0);
         }
      }
   }
}
