/*
 * Turns measurement results pushed by ValvaRiaCOMM into photos in the main video container. Start
 * and Stop add and remove a static handler on the MeasurementResult event, so each Start needs a
 * matching Stop. A second Start without Stop makes each result be handled twice. The handler
 * ignores the measurement type and values and only uses the picture file path.
 */
using System;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRiaCOMM_V4;

namespace TORLATIX.App.ValvaRia.VX.SpecialModules
{
  public class iBAKSoftControlMeasurement
  {
    public static void Start(ValvaRiaCOMM valvariaComm)
    {
      valvariaComm.MeasurementResult += OnMeasurementResult;
    }

    public static void Stop(ValvaRiaCOMM valvariaComm)
    {
      valvariaComm.MeasurementResult -= OnMeasurementResult;
    }

    private static ILogger _logger = Logger.Get<iBAKSoftControlMeasurement>(VXComponent.VideoHardware);

    private static void OnMeasurementResult(ValvaRiaCOMM.MeasurementCompleted type, double value1, double value2, double value3, double value4,
      string picName, object reserved)
    {
      // Results without a picture path are dropped without logging.
      if (!string.IsNullOrEmpty(picName))
      {
        if (File.Exists(picName))
        {
          try
          {
            // The file is loaded into a bitmap, which is disposed as soon as the photo call
            // returns. Errors while loading or storing are only logged, so a faulty file does not
            // propagate back into the event source.
            using (var bitmap = new System.Drawing.Bitmap(picName))
            {
              Super.MainVideoContainer.InvokeIf(() => Super.MainVideoContainer.PhotoFromLiveVideo(false, bitmap));
            }
          }
          catch (Exception ex)
          {
            _logger.Exception(ex);
          }
        }
        else
        {
          _logger.Error($"Received a measurement of type \"{type}\", with a reference to picture file \"{picName}\" but file doesn't exists");
        }
      }
    }
  }
}
