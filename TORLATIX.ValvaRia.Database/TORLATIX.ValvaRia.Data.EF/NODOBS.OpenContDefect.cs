namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class NODOBS
    {
        /// <summary>
        /// The observation starts a continuous defect whose end has not been entered yet. The
        /// observation entry keeps it while the inspection is edited; it is not a column.
        /// </summary>
        public bool V_OBS_OpenContDefect { get; set; }
    }
}
