using System.IO;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   File stream opened in one of the classic file modes: fmCreate (65280) creates the file
    ///   anew; otherwise the low bits choose read (0), write (1) or read/write (2) access to an
    ///   existing file.
    /// </summary>
    public class DRAROVEL_FileStream : DRAROVEL_Stream
    {
        public const uint fmCreate        = 65280 ;
        public const uint fmOpenRead      = 0 ;
        public const uint fmOpenWrite     = 1 ;
        public const uint fmOpenReadWrite = 2 ;

        public DRAROVEL_FileStream( string _path, uint _mode )
        {
            if ( ( _mode & fmCreate ) == fmCreate )
                FStream = new FileStream( _path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read ) ;
            else
            {
                switch ( _mode & 3 )
                {
                    case fmOpenWrite :
                        FStream = new FileStream( _path, FileMode.Open, FileAccess.Write, FileShare.Read ) ;
                        break ;
                    case fmOpenReadWrite :
                        FStream = new FileStream( _path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read ) ;
                        break ;
                    default :
                        FStream = new FileStream( _path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite ) ;
                        break ;
                }
            }
        }

        /// <summary>
        ///   Length of the file; setting it grows or cuts the file.
        /// </summary>
        public long Size
        {
            get { return Length ; }
            set { SetLength( value ) ; }
        }
    }
}
