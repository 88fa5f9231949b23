namespace LorlaRel.NDK
{
    /// <summary>
    ///   Event data raised when a layer has been set up after opening.
    /// </summary>
    public class DRAROVEL_SetUpEventArgs : System.EventArgs
    {
        public DRAROVEL_SetUpEventArgs( DRAROVEL_Layer _layer )
        {
            Layer = _layer;
        }

        public DRAROVEL_Layer Layer { get; }
    }
}
