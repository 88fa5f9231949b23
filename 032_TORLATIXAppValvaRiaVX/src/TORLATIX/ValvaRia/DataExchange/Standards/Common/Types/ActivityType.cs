namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Types
{
    /// <summary>
    /// What was last done to a node or section, stored as int in OBJ_ActivityType for the export of
    /// the standards (ISYBAU, GDMS/DDMS).
    /// </summary>
    public enum ActivityType
    {
        Recorded,
        GeometryCreation,
        CoordinateUpdate,
        CoordinationOrMissingData,
        FieldUpdateInterim,
        FieldUpdateFinal
    }
}
