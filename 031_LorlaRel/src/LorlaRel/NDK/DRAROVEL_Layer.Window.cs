namespace LorlaRel.NDK
{
    public abstract partial class DRAROVEL_Layer
    {
        /// <summary>Opacity of the layer in percent (100 = opaque) when drawn on its own.</summary>
        public int Transparency { get; set; } = 100;

        /// <summary>Draws the layer through Renderer for the visible extent of its viewer.</summary>
        public void Paint()
        {
            IGIS_Viewer vwr = Viewer?.Ref;
            if ( vwr == null ) return;
            DrawEx( vwr.VisibleExtent );
        }
    }
}
