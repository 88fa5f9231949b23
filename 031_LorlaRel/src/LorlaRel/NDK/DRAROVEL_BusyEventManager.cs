namespace LorlaRel.NDK
{
    /// <summary>
    ///   Progress of a long operation of an owner: StartEvent gives the text and the count of
    ///   steps, PushEvent advances one step and tells whether a handler of BusyEvent asked to
    ///   stop, EndEvent closes it (a last event with position -1). With UseProgressThreshold the
    ///   handlers hear of each whole percent only.
    /// </summary>
    public class DRAROVEL_BusyEventManager : DRAROVEL_ObjectDisposable
    {
        private readonly object FOwner;
        private long FPos;
        private long FEnd;
        private long FLastPercent = -1;
        private bool FAborted;

        public DRAROVEL_BusyEventManager( object _owner )
        {
            FOwner = _owner;
        }

        public event DRAROVEL_BusyEvent BusyEvent;

        /// <summary>Tell the handlers only when the position reaches a new whole percent.</summary>
        public bool UseProgressThreshold { get; set; } = true;

        /// <summary>Text of the operation in progress.</summary>
        public string Text { get; private set; } = "";

        /// <summary>Begins an operation of _end steps named _text (_sender: who reports it, else the owner).</summary>
        public void StartEvent( string _text, long _end, object _sender )
        {
            Text = _text ?? "";
            FPos = 0;
            FEnd = _end;
            FLastPercent = -1;
            FAborted = false;
            raise( _sender, 0 );
        }

        /// <summary>Advances one step; true when a handler asked to stop.</summary>
        public bool PushEvent()
        {
            FPos++;
            if ( UseProgressThreshold && FEnd > 0 )
            {
                long pct = FPos * 100 / FEnd;
                if ( pct == FLastPercent ) return FAborted;
                FLastPercent = pct;
            }
            raise( null, FPos );
            return FAborted;
        }

        /// <summary>Ends the operation.</summary>
        public void EndEvent()
        {
            raise( null, -1 );
        }

        private void raise( object _sender, long _pos )
        {
            DRAROVEL_BusyEvent ev = BusyEvent;
            if ( ev == null ) return;
            var e = new DRAROVEL_BusyEventArgs( _pos, FEnd );
            ev( _sender ?? FOwner, e );
            if ( e.Abort ) FAborted = true;
        }
    }
}
