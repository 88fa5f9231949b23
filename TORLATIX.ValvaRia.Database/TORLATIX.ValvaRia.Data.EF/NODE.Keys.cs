namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class NODE
    {
        /// <summary>The node is marked deleted.</summary>
        public bool IsDeleted() => OBJ_Deleted != null;

        /// <summary>The key the node is shown by.</summary>
        public string GetKey() => OBJ_Key;
    }
}
