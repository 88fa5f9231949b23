namespace TORLATIX.ValvaRia.Data.Interfaces
{
    /// <summary>
    /// A pipe section or manhole that inspections are recorded for.
    /// </summary>
    public interface IMainSewerObject
    {
        /// <summary>
        /// Usage code of the object, e.g. "SS" sanitary or "FM" force main.
        /// </summary>
        string OBJ_Usage { get; }
    }
}
