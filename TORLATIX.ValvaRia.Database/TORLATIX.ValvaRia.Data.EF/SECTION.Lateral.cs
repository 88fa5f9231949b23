namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class SECTION
    {
        /// <summary>The section is a lateral (object type "LAT"), not a main line.</summary>
        public bool V_OBJ_IsLateral => OBJ_Type == "LAT";
    }
}
