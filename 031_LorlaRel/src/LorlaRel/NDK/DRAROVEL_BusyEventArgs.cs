namespace LorlaRel.NDK
{
    /// <summary>
    ///   Progress of a long operation: position reached of the end; a handler sets Abort to stop.
    /// </summary>
    public class DRAROVEL_BusyEventArgs : System.EventArgs
    {
        public DRAROVEL_BusyEventArgs( long _pos, long _end )
        {
            Pos    = _pos;
            EndPos = _end;
        }

        /// <summary>As above, with the Abort flag given at start.</summary>
        public DRAROVEL_BusyEventArgs( long _pos, long _end, bool _abort ) : this( _pos, _end )
        {
            Abort = _abort;
        }

        public long Pos { get; }

        public long EndPos { get; }

        public bool Abort { get; set; }
    }

    public delegate void DRAROVEL_BusyEvent( object _sender, DRAROVEL_BusyEventArgs _e ) ;
}
