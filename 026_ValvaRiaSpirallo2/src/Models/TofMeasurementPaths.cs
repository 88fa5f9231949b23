/*
 * Sets the measurement file name to tof_data.ini, so MeasurementFilePath is
 * RootDirectory/tof_data.ini and CrossFilePath is RootDirectory/Output/tof_data.cross.
 */
namespace ValvaRia.Spirallo2.Models;

public class TofMeasurementPaths(string projectDirectory, string rootDirectory)
    : MeasurementPaths(projectDirectory, rootDirectory)
{
    public const string DefaultMeasurementFileName = "tof_data.ini";

    protected override string DefaultMeasurementFileNameValue => DefaultMeasurementFileName;
}
