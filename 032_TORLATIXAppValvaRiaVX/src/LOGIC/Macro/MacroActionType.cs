/*
 * Kinds of macro action, covering showing data, resetting distance, video recording, waiting,
 * inclination measurement and setting observations. NoSpecified is the zero default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro
{
    public enum MacroActionType
    {
        NoSpecified,
        ShowObjectData,
        ShowProjectBar,
        ResetDistance,
        StartVideoRecording,
        StopVideoRecording,
        Wait,
        StartForwardInclinationMeasurement,
        StartBackwardInclinationMeasurement,
        EndInclinationMeasurement,
        AddAmh,
        AddMwl,
        SetObservation
    }
}
