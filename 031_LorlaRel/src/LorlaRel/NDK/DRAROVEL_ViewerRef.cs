namespace LorlaRel.NDK
{
    /// <summary>
    ///   The viewer a layer is attached to, held by reference so that layers sharing a viewer
    ///   share one holder.
    /// </summary>
    public class DRAROVEL_ViewerRef
    {
        public DRAROVEL_ViewerRef( IGIS_Viewer _viewer )
        {
            Ref = _viewer;
        }

        public IGIS_Viewer Ref;
    }
}
