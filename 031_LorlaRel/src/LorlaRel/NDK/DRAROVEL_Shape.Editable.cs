namespace LorlaRel.NDK
{
    public partial class DRAROVEL_Shape
    {
        /// <summary>
        ///   The shape as its layer holds it, to be edited there: itself when the layer holds
        ///   it, else the layer's shape of the same uid (itself when there is none).
        /// </summary>
        public DRAROVEL_Shape MakeEditable()
        {
            if ( FLayer == null || IsEditable ) return this;
            foreach ( DRAROVEL_Shape shp in FLayer.FItems )
                if ( shp.Uid == Uid ) return shp;
            return this;
        }
    }
}
