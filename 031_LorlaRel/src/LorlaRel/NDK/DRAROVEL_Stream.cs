using System.IO;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Stream with text writing in the stream's code page (UTF-8 unless set).
    /// </summary>
    public class DRAROVEL_Stream : LorlaRel.RTL.DRAROVEL_BaseStream
    {
        public DRAROVEL_Stream()
        {
        }

        public DRAROVEL_Stream( Stream _stream ) : base( _stream )
        {
        }

        /// <summary>
        ///   Code page used by WriteString; 0 means UTF-8.
        /// </summary>
        public int CodePage { get; set; }

        /// <summary>
        ///   Writes _text encoded in CodePage, without a length prefix or terminator.
        /// </summary>
        public void WriteString( string _text )
        {
            var enc = CodePage == 0 ? new System.Text.UTF8Encoding( false ) : System.Text.Encoding.GetEncoding( CodePage );
            byte[] b = enc.GetBytes( _text ?? "" );
            Write( b, 0, b.Length );
        }

        /// <summary>
        ///   Reads the text up to the next line end (LF or CR LF) in CodePage; null at the end of
        ///   the stream.
        /// </summary>
        public string ReadLine()
        {
            var bytes = new System.Collections.Generic.List<byte>();
            int b;
            while ( ( b = ReadByte() ) >= 0 )
            {
                if ( b == '\n' ) break;
                bytes.Add( (byte)b );
            }
            if ( b < 0 && bytes.Count == 0 ) return null;
            if ( bytes.Count > 0 && bytes[ bytes.Count - 1 ] == '\r' ) bytes.RemoveAt( bytes.Count - 1 );
            var enc = CodePage == 0 ? new System.Text.UTF8Encoding( false ) : System.Text.Encoding.GetEncoding( CodePage );
            return enc.GetString( bytes.ToArray() );
        }
    }
}
