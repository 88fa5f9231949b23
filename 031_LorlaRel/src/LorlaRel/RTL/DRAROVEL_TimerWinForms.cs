/*
 * Windows Forms timer support. DoCreate on the factory returns a DRAROVEL_TimerWinForms, which
 * wraps a System.Windows.Forms.Timer and passes Enabled and Interval straight through to it. Its
 * Tick event is passed on to a single TNotifyEvent handler. New timers start with a 1000 ms
 * interval.
 */
using System;
using System.Windows.Forms;
using LorlaRel.RTL;
using LorlaRel.NDK;
using Internal;
namespace LorlaRel.RTL {
    /// <summary>
    /// Class DRAROVEL_TimerFactoryWinForms.
    /// </summary>
    public class DRAROVEL_TimerFactoryWinForms : LorlaRel.RTL.DRAROVEL_TimerFactory
    {
        /// <inheritdoc/>
        public override DRAROVEL_TimerAbstract DoCreate()
        {
            var res = new  DRAROVEL_TimerWinForms();
            return res;
        }

        public DRAROVEL_TimerFactoryWinForms()
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
        }
    }
    /// <summary>
    /// Class DRAROVEL_TimerWinForms.
    /// </summary>
    public class DRAROVEL_TimerWinForms : DRAROVEL_TimerAbstract
    {
        internal System.Windows.Forms.Timer FTimer; // Timer;
        internal LorlaRel.RTL.TNotifyEvent FOnTimer; // TNotifyEvent;
        protected internal override object fget_NativeTimer()
        {
            System.Object result = FTimer;
            return result;
        }

        protected internal override bool fget_Enabled()
        {
            bool Result = FTimer.Enabled;
            return Result;
        }

        protected internal override void fset_Enabled(bool _value)
        {
            FTimer.Enabled = _value;
        }

        protected internal override uint fget_Interval()
        {
            uint Result = ((uint)FTimer.Interval);
            return Result;
        }

        /// <summary>
        /// The uint is cast to int. Timer.Interval rejects values below 1 with
        /// ArgumentOutOfRangeException, which covers 0 and, in an unchecked context, any value
        /// above int.MaxValue, since that wraps to a negative number.
        /// </summary>
        protected internal override void fset_Interval(uint _value)
        {
            var asender = this;
            FTimer.Interval = (int)_value;
        }

        /// <summary>
        /// Only one handler is kept. Adding replaces any previous handler, and removing clears it
        /// no matter which handler is passed.
        /// </summary>
        protected internal override void fadd_OnTimer(TNotifyEvent _value)
        {
            var asender = this;
            FOnTimer = _value;
        }

        protected internal override void fremove_OnTimer(TNotifyEvent _value)
        {
            var asender = this;
            FOnTimer = null;
        }

        /// <summary>
        /// Ticks are dropped while the timer is disabled or no handler is set. The handler receives
        /// this wrapper as sender, not the native timer.
        /// </summary>
        internal void doTimer( object Sender, System.EventArgs e)
        {
            if (!FTimer.Enabled)
                return;
            if (FOnTimer != null)
                FOnTimer(this);
        }
        /// <summary>
        /// After this call FTimer is null, so Enabled, Interval and NativeTimer must not be used
        /// again. A second call does nothing.
        /// </summary>
        protected internal void Dispose()
        {
            var asender = this;
            if (asender.FTimer != null)
            {
                asender.FTimer.Dispose();
                asender.FTimer = null;
            }
        }

        /**<summary>
        * Constructor. <br/>
        * Use to create a new instance.
        * </summary>
        */
        public DRAROVEL_TimerWinForms()
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
            this.FOnTimer = null;
            this.FTimer = new System.Windows.Forms.Timer();
            FTimer.Interval = 1000;
            FTimer.Tick += doTimer;
        }

    } // DRAROVEL_TimerWinForms
}
