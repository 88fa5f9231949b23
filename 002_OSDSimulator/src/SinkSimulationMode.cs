namespace OSD_Simulator
{
    /// <summary>
    /// Which recording-macro flow the MQTT simulator runs: Auto follows the spirallo_sink
    /// registration seen on the broker, the other two force one flow whatever was seen.
    /// </summary>
    public enum SinkSimulationMode
    {
        Auto,
        ForceHandshake,
        ForceLegacy
    }
}
