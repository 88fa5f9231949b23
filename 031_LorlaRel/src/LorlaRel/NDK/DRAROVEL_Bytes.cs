namespace LorlaRel.NDK
{
    /// <summary>
    ///   A window on a byte buffer: raw shape geometry (SHP record contents, database blobs) is
    ///   handed on as the buffer and the offset where the record starts.
    /// </summary>
    public class DRAROVEL_Bytes
    {
        public DRAROVEL_Bytes( byte[] _memory, int _offset, int _size )
        {
            Memory = _memory;
            Offset = _offset;
            Size   = _size;
        }

        public DRAROVEL_Bytes( int _size ) : this( new byte[ _size ], 0, _size )
        {
        }

        public byte[] Memory { get; }

        public int Offset { get; }

        public int Size { get; }
    }
}
