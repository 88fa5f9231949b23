/*
 * Opens a file in one of three modes and wraps it in a 64 KiB BufferedStream stored in the
 * inherited FStream.
 */
using System.IO;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Buffered file stream opened for reading, creating or appending.
    /// </summary>
    public class DRAROVEL_BufferedFileStream : DRAROVEL_Stream
    {
        public DRAROVEL_BufferedFileStream( string _path, DRAROVEL_StreamMode _mode )
        {
            FileStream fs;
            switch ( _mode )
            {
                case DRAROVEL_StreamMode.Create :
                    // Create truncates an existing file or makes a new one; other processes may
                    // only read it meanwhile.
                    fs = new FileStream( _path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read );
                    break;
                case DRAROVEL_StreamMode.Append :
                    fs = new FileStream( _path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read );
                    // Append creates the file if it is missing and starts at its end, so writes
                    // extend it.
                    fs.Seek( 0, SeekOrigin.End );
                    break;
                // Any other mode opens an existing file read-only, letting others still write; a
                // missing file throws.
                default :
                    fs = new FileStream( _path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite );
                    break;
            }
            FStream = new BufferedStream( fs, 65536 );
        }
    }
}
