namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class SECOBS
    {
        /// <summary>
        /// Links the observation (a connection in a main line) with the lateral that starts there:
        /// the observation refers to the lateral, and the lateral to the observation's main line.
        /// </summary>
        public void ConnectToLateral(SECTION lateral)
        {
            OBS_LateralSection_REF = lateral.OBJ_PK;
            SECINSP inspection = SECINSP;
            if (inspection != null && inspection.INS_Section_FK != lateral.OBJ_PK)
            {
                lateral.OBJ_Section_REF = inspection.INS_Section_FK;
            }
        }
    }
}
