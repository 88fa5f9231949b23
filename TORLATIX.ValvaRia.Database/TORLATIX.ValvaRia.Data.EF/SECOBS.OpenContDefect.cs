namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class SECOBS
    {
        /// <summary>
        /// The observation starts a continuous defect whose end has not been entered yet, as
        /// NODOBS.V_OBS_OpenContDefect for manholes; it is not a column.
        /// </summary>
        public bool V_OBS_OpenContDefect { get; set; }
    }
}
