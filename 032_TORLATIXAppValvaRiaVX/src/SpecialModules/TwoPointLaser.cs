/*
 * Runs a two-point laser diameter measurement and reports its result to the user. A request can
 * come from an OSD panel through OnOSDPanelCallsApp or from a direct call to Start. Start
 * optionally asks the panel to begin the Diameter function, then shows the laser scan dialog
 * modally and turns an accepted scan into a ParallelLaserResult. OnDiameterMeasurementResult shows
 * the diameter, stores the scan image as a photo, and resumes a paused recording. Video recording
 * is paused and resumed only when the GeneralSettings_PauseRec2PointLaser setting is on.
 */
using System;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.LaserScan;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using TORLATIX.ValvaRiaCOMM_V4;
using TORLATIX.ValvaRiaCOMM_V4.UI;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.App.ValvaRia.VX.SpecialModules
{
  public class TwoPointLaser
  {
    /// <summary>
    /// Scope passed to Translation.Msg when looking up the result message texts.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.FormBase";
    
    private static ReturnCodes OSDPanel_ExecuteStart(ctlOSDPanel osdPanel)
    {
      var args = new List<double>();
      return osdPanel.ExecutePanelFunction(ValvaRiaCOMM.PanelFunctions.Diameter, args, null);
    }

    /// <summary>
    /// Returns true whenever the dialog was shown, even if the user cancelled it. It returns false
    /// only when the panel start did not return OK or an exception was caught.
    /// </summary>
    public static bool Start(ctlOSDPanel osdPanel)
    {
      try
      {
        var startResult = ReturnCodes.OK;
        // With no panel the start step is skipped and startResult stays OK, so the dialog opens
        // directly; OnDiameterMeasurementStart relies on this path.
        if (osdPanel != null)
        {
          startResult = OSDPanel_ExecuteStart(osdPanel);
        }
        if (startResult == ReturnCodes.OK)
        {
          var result = new ParallelLaserResult();
          using (var dialog = new dlgLaserScan(Super.ValvaRiaCOMM.vcr, Super.ValvaRiaCOMM))
          {
            dialog.CalibrationMode = false;
            dialog.ShowInTaskbar = true;
            // A scan only counts when the dialog closes with OK and reports a positive diameter; a
            // zero diameter is handled like a cancel.
            if (dialog.ShowDialog(Super.TheMainForm) == DialogResult.OK && dialog.CalculatedDiameter > 0)
            {
              result.MeasurementSuccessful = true;
              result.CameraName = dialog.CameraName;
              result.CalculatedDiameter = dialog.CalculatedDiameter;
              result.MinimumDiameter = dialog.MinimumDiameter;
              result.MaximumDiameter = dialog.MaximumDiameter;
              result.AreaLoss = dialog.AreaLoss;
              result.Ovality = dialog.Ovality;
              result.ScanImage = dialog.ScanImage;
              foreach (var data in dialog.LaserScanResult)
              {
                // Each scan sample is copied with its radius and angle, and its time value is cast
                // to int.
                result.MeasurementData.Add(new ParallelLaserMeasurementData(data.rad, data.angle, (int) data.time));
              }
              // Success is reported here in-process; the Diameter2 branch of OnOSDPanelCallsApp
              // takes the same route for results that arrive from the panel.
              OnDiameterMeasurementResult(result);
            }
            else if (osdPanel == null && Super.MainVideoContainer.CurrentRecordPaused && UISettings.Current.GeneralSettings_PauseRec2PointLaser)
            {
              var currentVideoContainer = Super.MainVideoContainer;
              currentVideoContainer.InvokeIf(() => currentVideoContainer.ResumeRecord());
            }
          }

          return true;
        }

        _logger.Error($"Trying to startup 2 point laser measurement, failed with \"{startResult}\"");
        return false;
      }
      catch (Exception ex)
      {
        _logger.Exception(ex, "Error while trying to start 2 point laser measurement");
        TORLATIX.Core.ProgressNotification.ProgressException(null, ex.ToTORLATIXGeneralException("Error while trying to start 2 point laser"));
      }

      return false;
    }


    /// <summary>
    /// Panel callback: Diameter starts a measurement and Diameter2 delivers a finished result in
    /// o1, which must be a ParallelLaserResult or the cast throws. Every other type is ignored, and
    /// OK is always returned.
    /// </summary>
    public static ReturnCodes OnOSDPanelCallsApp(ValvaRiaCOMM.PanelFunctions type, object o1, object o2)
    {
      if (type == ValvaRiaCOMM.PanelFunctions.Diameter)
        OnDiameterMeasurementStart();
      else if(type == ValvaRiaCOMM.PanelFunctions.Diameter2)
        OnDiameterMeasurementResult((ParallelLaserResult)o1);


      return ReturnCodes.OK;
    }

    private static void OnDiameterMeasurementStart()
    {
      // Recording is paused on the UI thread before the modal dialog opens, so the part recorded
      // during the scan is left out.
      if (Super.MainVideoContainer.IsVideoRecording && UISettings.Current.GeneralSettings_PauseRec2PointLaser)
      {
        Super.MainVideoContainer.InvokeIf(() =>
        {
          Super.MainVideoContainer.Pause(false);
        });

      }
      Start(null);
    }

    private static void OnDiameterMeasurementResult(ParallelLaserResult result)
    {
      var currentVideoContainer = Super.MainVideoContainer;

      if (result.MeasurementSuccessful)
      {
        // The diameter is appended to the translated prefix, e.g. a value of 150 gives the text
        // "Diameter = 150mm".
        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "TwoPointLaserResultOK", "Diameter = ")
               + result.CalculatedDiameter + "mm", TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        // The scan image is stored as a photo through the video container on its own thread.
        currentVideoContainer.InvokeIf(() => currentVideoContainer.PhotoFromLiveVideo(false, result.ScanImage));
      }
      else
      {
        VXMessageBox.Show($"{Translation.Msg(CLASS_NAME, "TwoPointLaserResultFailure", "2 point laser measurement was unsuccessful")}",
          TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }

      // Runs after both outcomes, so a recording paused for the measurement resumes once the
      // message box is closed.
      if (currentVideoContainer.CurrentRecordPaused && UISettings.Current.GeneralSettings_PauseRec2PointLaser)
      {
        currentVideoContainer.InvokeIf(() =>
        {
          currentVideoContainer.ResumeRecord();
        });
      }
    }
    private static ILogger _logger = Logger.Get<TwoPointLaser>(VXComponent.VideoHardware);
  }
}
