namespace LorlaRel.NDK
{
    public partial class DRAROVEL_LayerVector
    {
        /// <summary>
        ///   The shape nearest to _ptg within _prec (map units): _uid (not -1) limits the search
        ///   to that shape, _visible to shapes drawn now. _dist receives the distance, _part the
        ///   nearest part, _proj the nearest point of it and _dist_prefer the distance to compare
        ///   hits of several layers by. Null when no shape is that near.
        /// </summary>
        public virtual DRAROVEL_Shape LocateEx( DRAROVEL_Point _ptg, double _prec, int _uid,
                                                ref double _dist, ref int _part, ref DRAROVEL_Point _proj,
                                                ref double _dist_prefer, bool _visible )
        {
            DRAROVEL_Shape res = null;
            double best = double.MaxValue;
            foreach ( DRAROVEL_Shape shp in FItems.ToArray() )
            {
                if ( shp.IsDeleted || shp.GetNumPoints() == 0 ) continue;
                if ( _uid != -1 && shp.Uid != _uid ) continue;
                if ( _visible && !( Active && checkParamsCache( shp, 0 ) ) ) continue;
                for ( int p = 0; p < shp.GetNumParts(); p++ )
                {
                    var proj = new DRAROVEL_Point();
                    double d = shp.Distance2Part( _ptg, _prec, p, ref proj );
                    if ( d > _prec || d >= best ) continue;
                    best = d;
                    res = shp;
                    _part = p;
                    _proj = proj;
                }
            }
            if ( res != null )
            {
                _dist = best;
                _dist_prefer = best;
            }
            return res;
        }
    }
}
