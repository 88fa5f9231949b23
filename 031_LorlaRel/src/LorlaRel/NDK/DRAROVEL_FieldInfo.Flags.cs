namespace LorlaRel.NDK
{
    public partial class DRAROVEL_FieldInfo
    {
        /// <summary>
        ///   The field's state as bits: 1 stored in the layer (not deleted, not temporary),
        ///   2 also writable (not read-only, not the uid), 8 shown to the user (not deleted,
        ///   not hidden).
        /// </summary>
        public int Flags
        {
            get
            {
                int f = 0 ;
                if ( !Deleted && !Temporary ) f |= 1 ;
                if ( ( f & 1 ) != 0 && !ReadOnly && !IsUID ) f |= 2 ;
                if ( !Deleted && !Hidden ) f |= 8 ;
                return f ;
            }
        }
    }
}
