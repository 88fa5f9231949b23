using System;
using System.Globalization;
using System.IO;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Base of the pixel file writers: an image file of Width x Height pixels covering an
    ///   extent, filled block by block by Write and saved by the writer (a world file beside it
    ///   places the image on the map).
    /// </summary>
    public abstract class DRAROVEL_FilePixel : DRAROVEL_ObjectDisposable
    {
        protected internal string FPath = "";
        protected internal DRAROVEL_Extent FExtent;
        protected internal int FWidth;
        protected internal int FHeight;
        protected internal int FPPI;
        protected internal DRAROVEL_CSCoordinateSystem FCS;
        protected internal DRAROVEL_PixelFormat FPixelFormat;
        protected internal DRAROVEL_LayerPixelSubFormat FSubFormat = DRAROVEL_LayerPixelSubFormat.DefaultSubFormat();
        private TList<DRAROVEL_LayerPixelSubFormat> FCapabilities;

        /// <summary>A writer not bound to a file (to ask for its capabilities).</summary>
        protected DRAROVEL_FilePixel()
        {
        }

        /// <summary>A writer of the image _path of _width x _height pixels covering _ext.</summary>
        protected DRAROVEL_FilePixel( string _path, DRAROVEL_Extent _ext, int _width, int _height,
                                      DRAROVEL_LayerPixelSubFormat _subformat, int _ppi,
                                      DRAROVEL_CSCoordinateSystem _cs )
        {
            FPath = _path ?? "";
            FExtent = _ext;
            FWidth = _width;
            FHeight = _height;
            FPPI = _ppi;
            FCS = _cs;
            if ( _subformat != null ) FSubFormat = _subformat;
        }

        public string Path { get { return FPath; } }

        public DRAROVEL_Extent Extent { get { return FExtent; } }

        public int Width { get { return FWidth; } }

        public int Height { get { return FHeight; } }

        public int PPI { get { return FPPI; } }

        /// <summary>Quality/compression ratio (0-100) of the subformat.</summary>
        public int CompressionLevel { get { return FSubFormat.CompressionLevel; } }

        /// <summary>The pixel layouts the writer accepts.</summary>
        public TList<DRAROVEL_LayerPixelSubFormat> Capabilities
        {
            get
            {
                if ( FCapabilities == null )
                {
                    FCapabilities = new TList<DRAROVEL_LayerPixelSubFormat>();
                    prepareCapabilities();
                }
                return FCapabilities;
            }
        }

        /// <summary>Fills Capabilities; the base accepts none.</summary>
        protected internal virtual void prepareCapabilities()
        {
        }

        /// <summary>
        ///   Writes a block of _width x _height pixels (ARGB integers, row by row) at pixel
        ///   (_x, _y) of the image.
        /// </summary>
        public abstract void Write( int _x, int _y, int[] _pixels, DRAROVEL_PixelFormat _pformat, int _width, int _height );

        /// <summary>
        ///   Writes the world file (path with extension _ext: pixel sizes and the centre of the
        ///   upper-left pixel) and, for a known coordinate system, its WKT as a .prj file.
        /// </summary>
        protected internal void writeWorldFile( DRAROVEL_Extent _ext, string _ext_name, DRAROVEL_CSCoordinateSystem _cs )
        {
            if ( string.IsNullOrEmpty( FPath ) || FWidth <= 0 || FHeight <= 0 ) return;
            double sx = ( _ext.XMax - _ext.XMin ) / FWidth;
            double sy = ( _ext.YMax - _ext.YMin ) / FHeight;
            CultureInfo ci = CultureInfo.InvariantCulture;
            File.WriteAllLines( System.IO.Path.ChangeExtension( FPath, _ext_name ), new[] {
                sx.ToString( "R", ci ), "0", "0", ( -sy ).ToString( "R", ci ),
                ( _ext.XMin + sx / 2 ).ToString( "R", ci ), ( _ext.YMax - sy / 2 ).ToString( "R", ci ) } );
            if ( _cs != null && !( _cs is DRAROVEL_CSUnknownCoordinateSystem ) && !string.IsNullOrEmpty( _cs.WKT ) )
                File.WriteAllText( System.IO.Path.ChangeExtension( FPath, ".prj" ), _cs.WKT );
        }

        public abstract DRAROVEL_FilePixel.MetaClass GetMetaClass();

        /// <summary>Meta object: the writer's type and factories of new writers.</summary>
        public abstract class MetaClass
        {
            public abstract Type ActualType();

            public abstract object @new();

            public abstract object @new( string _path, DRAROVEL_Extent _ext, int _width, int _height,
                                         DRAROVEL_LayerPixelSubFormat _subformat, int _ppi,
                                         DRAROVEL_CSCoordinateSystem _cs );
        }
    }
}
