using System.Threading;

#pragma warning disable CS1591        // Missing XML comment for publicly visible type or member
#pragma warning disable IDE1006       // Naming Styles

namespace LorlaRel.RTL
{
    /// <summary>
    /// Base for worker threads. Subclasses put their work in Execute and poll Terminated to stop;
    /// nothing here forces the thread to end.
    /// </summary>
    public abstract class TThread
    {
        /// <summary>
        /// The wrapped thread. It is created in the constructor and runs Execute as its body.
        /// </summary>
        internal Thread thnd ;
        /// <summary>
        /// Remembers whether the thread was created suspended, meaning AfterConstruction does not
        /// start it.
        /// </summary>
        internal bool c_frFlag ;
        internal bool f_termint ;
        internal bool f_free ;

        /// <summary>
        /// Entry point.
        /// </summary>
        protected internal abstract void Execute();

        /// <summary>
        /// Maps the platform priority back to the five levels it can hold. tpIdle and
        /// tpTimeCritical are never returned because Priority_Set folds them into Lowest and
        /// Highest.
        /// </summary>
        internal TThreadPriority Priority_Get()
        {
            TThreadPriority _result = TThreadPriority.tpNormal ;
            switch ( thnd.Priority )
            {
                case ThreadPriority.Lowest:
                    _result = TThreadPriority.tpLowest ;
                    break;
                case ThreadPriority.BelowNormal:
                    _result = TThreadPriority.tpLower ;
                    break;
                case ThreadPriority.Normal:
                    _result = TThreadPriority.tpNormal ;
                    break;
                case ThreadPriority.AboveNormal:
                    _result = TThreadPriority.tpHigher ;
                    break;
                case ThreadPriority.Highest:
                    _result = TThreadPriority.tpHighest ;
                    break;
                default:
                    break;
            }
            return _result ;
        }

        /// <summary>
        /// tpIdle and tpLowest both map to Lowest, and tpHighest and tpTimeCritical both map to
        /// Highest. A value set to tpIdle therefore reads back as tpLowest. Unknown values leave
        /// the priority unchanged.
        /// </summary>
        internal void Priority_Set( TThreadPriority _value )
        {
            switch ( (int)_value )
            {
                case (int)TThreadPriority.tpIdle:
                case (int)TThreadPriority.tpLowest:
                    thnd.Priority = ThreadPriority.Lowest ;
                    break;
                case (int)TThreadPriority.tpLower:
                    thnd.Priority = ThreadPriority.BelowNormal ;
                    break;
                case (int)TThreadPriority.tpNormal:
                    thnd.Priority = ThreadPriority.Normal ;
                    break;
                case (int)TThreadPriority.tpHigher:
                    thnd.Priority = ThreadPriority.AboveNormal ;
                    break;
                case (int)TThreadPriority.tpHighest:
                case (int)TThreadPriority.tpTimeCritical:
                    thnd.Priority = ThreadPriority.Highest ;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Initializes a new instance of TThread.
        /// </summary>
        /// <param name="_boo">If true, thread will be suspended immediately after creation.
        /// If false, thread will be started by AfterConstruction.</param>
        public TThread( bool _boo )
        {
            // Execute is bound here, during construction, while a subclass constructor has not run
            // yet, so the thread is not started here but in AfterConstruction.
            thnd            = new Thread( Execute );
            // As a background thread it does not keep the process alive when the foreground
            // threads exit.
            thnd.IsBackground = true ;
            c_frFlag = _boo ;
        }

        /// <summary>
        /// Starts a thread not created suspended. The constructor of the most derived class calls
        /// it last, as Delphi does after construction, so Execute sees the subclass initialised;
        /// calling Start afterwards throws because a thread can be started only once.
        /// </summary>
        public void AfterConstruction()
        {
            if( ! c_frFlag ) thnd.Start( ) ;
        }

        /// <summary>
        /// Reset a suspended thread value from Suspended to False making it
        /// ready to be scheduled to run after Create.
        /// </summary>
        public void Start()
        {
            // This is valid only once, and only for a thread created with _boo true.
            thnd.Start() ;
        }

        /// <summary>
        /// Request thread termination.
        /// </summary>
        public void Terminate()
        {
            // This only sets a flag. Execute must check Terminated for the request to have any
            // effect.
            f_termint = true ;
        }

        /// <summary>
        /// Free thread on finish.
        /// </summary>
        public bool FreeOnTerminate
        {
            get
            {
                return f_free ;
            }
            set
            {
                f_free = value ;
            }
        }

        /// <summary>
        /// Priority of the thread.
        /// </summary>
        public TThreadPriority Priority
        {
            get
            {
                return Priority_Get() ;
            }
            set
            {
                Priority_Set( value ) ;
            }
        }

        /// <summary>
        /// If true, execution should be terminated as soon as possible.
        /// </summary>
        protected internal bool Terminated
        {
            get
            {
                return f_termint ;
            }
        }
    }
}
