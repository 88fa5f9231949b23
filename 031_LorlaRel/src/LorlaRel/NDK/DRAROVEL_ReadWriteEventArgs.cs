namespace LorlaRel.NDK
{
    /// <summary>
    ///   Event data of a read or write progress: bytes done of the total.
    /// </summary>
    public class DRAROVEL_ReadWriteEventArgs : System.EventArgs
    {
        public DRAROVEL_ReadWriteEventArgs( long _pos, long _size )
        {
            Pos  = _pos;
            Size = _size;
        }

        public long Pos { get; }

        public long Size { get; }
    }
}
