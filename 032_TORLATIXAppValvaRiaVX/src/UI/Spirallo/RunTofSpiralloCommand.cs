/*
 * Starts an external Spirallo TOF executable for a selected measurement row. CanExecute accepts
 * only a MeasurementRowViewModel whose MeasurementFile is non-empty and exists under the folder
 * given at construction. Execute builds a new SpiralloTofConfig, fills its header and contractor
 * through LaserScanInteraction, and writes it as JSON beside the measurement. It then starts the
 * executable with two quoted arguments: the measurement path and the JSON path. Any exception from
 * building, writing or starting is logged and not rethrown.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;
namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    using Newtonsoft.Json;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Input;
    
    internal class RunTofSpiralloCommand : ICommand
    {
        public RunTofSpiralloCommand(string spiralloFolderPath)
        {
            this.spiralloFolderPath = spiralloFolderPath;
        }

        public event EventHandler? CanExecuteChanged;

        public bool CanExecute(object? parameter)
        {
            return
                parameter as MeasurementRowViewModel is MeasurementRowViewModel rowVM
                && !String.IsNullOrEmpty(rowVM.MeasurementFile)
                && File.Exists(Path.Combine(spiralloFolderPath, rowVM.MeasurementFile));
        }

        public void Execute(object? parameter)
        {
            // Rechecks CanExecute, so a row whose file was removed after the UI last asked is
            // silently ignored.
            if (parameter is MeasurementRowViewModel rowVM && CanExecute(parameter))
            {
                if (!String.IsNullOrEmpty(rowVM.MeasurementFile))
                {
                    try
                    {
                        SpiralloTofConfig spiralloTofConfig = new();

                        LaserScanInteraction.FillHeaderAndContractor(spiralloTofConfig.Contractor, spiralloTofConfig.Header);

                        // The config name is the measurement's base name plus a suffix, e.g.
                        // scan01.dat gives scan01SpiralloConfig.json in the same folder, and an
                        // existing file of that name is overwritten.
                        var jsonPath = Path.Combine(
                            spiralloFolderPath,
                            Path.GetFileNameWithoutExtension(rowVM.MeasurementFile) + "SpiralloConfig.json");
                        File.WriteAllText(jsonPath, JsonConvert.SerializeObject(spiralloTofConfig));

                        // Both paths are relative to the current directory, and the development
                        // build path wins whenever that file exists.
                        var exePath = @"..\LaserScan\ValvaRia.Spirallo.Tof.exe";
                        var devPath = @"..\..\..\..\LinkedApps\ValvaRia.Spirallo.Tof\bin\Debug\net6.0-windows\ValvaRia.Spirallo.Tof.exe";

                        if (File.Exists(devPath)) exePath = devPath;

                        Process.Start(
                            exePath,
                            $"\"{Path.Combine(spiralloFolderPath, rowVM.MeasurementFile)}\" \"{jsonPath}\"");
                    }
                    catch (Exception e)
                    {
                        _logger.Exception(e, "Failed to start ValvaRia.Spirallo.Tof.");
                    }
                }
                else
                {
                    _logger.Error("No measurement file found for the selected item.");
                }
            }
        }

        private static readonly ILogger _logger = Logger.Get<RunTofSpiralloCommand>(VXComponent.ValvaRia);

        private readonly string spiralloFolderPath;
    }
}
