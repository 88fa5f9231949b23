namespace LorlaRel.NDK
{
    /// <summary>
    ///   The map viewer as layers and helpers see it: its coordinate system, extents and the busy
    ///   (progress) notifications that long operations report through.
    /// </summary>
    public interface IGIS_Viewer
    {
        DRAROVEL_CSCoordinateSystem CS { get; set; }

        DRAROVEL_Extent Extent { get; }

        DRAROVEL_Extent VisibleExtent { get; set; }

        double Zoom { get; set; }

        double RotationAngle { get; set; }

        bool InPaint { get; }

        bool IsEmpty { get; }

        void BusyPrepare( object _sender, string _text );

        void BusyRelease( object _sender );

        void BusyShake( object _sender, long _pos, long _end, ref bool _abort );

        /// <summary>Size in twips (negative: already in pixels) as pixels at the viewer's PPI.</summary>
        int TwipsToPixels( int _size );
    }
}
