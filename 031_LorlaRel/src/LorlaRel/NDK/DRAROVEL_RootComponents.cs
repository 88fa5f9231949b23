/*
 * Provides the base classes for the NDK layer. DRAROVEL_Object and DRAROVEL_ObjectDisposable form
 * a plain pair: the disposable variant routes Dispose into the virtual doDestroy hook.
 * DRAROVEL_BaseObject adds construction-time bookkeeping: each instance calls __Global._requreInit
 * and takes a serial number from the shared __Global.CachedObjectsCount counter. Its group of
 * virtual handlers only forward a fixed string to __Global.reportUnsupported unless a subclass
 * overrides them. DRAROVEL_LicenseManager only stores a code in shared __Global state.
 */
using System;
using LorlaRel.NDK;

#region -> ns.pas
namespace LorlaRel.NDK
{
    #region -> DRAROVEL_Object
    public class DRAROVEL_Object
    {
        /// <summary>
        /// Empty cleanup hook; subclasses override it, and DRAROVEL_ObjectDisposable.Dispose is
        /// what calls it.
        /// </summary>
        protected internal virtual void doDestroy
        (
        )
        {
            #region -> ns
            #endregion -> ns
        }
    }

    #endregion
    #region -> DRAROVEL_ObjectDisposable
    public class DRAROVEL_ObjectDisposable : DRAROVEL_Object, IDisposable
    {
        public virtual void Dispose
        (
        )
        {
            #region -> ns
            // Dispose keeps no disposed flag, so each call runs doDestroy again.
            doDestroy();
            #endregion -> ns
        }
    }

    #endregion
    #region -> DRAROVEL_BaseObject
    public class DRAROVEL_BaseObject
    {
        internal long FSerial;

        /// <summary>
        /// Runs before any derived constructor body, so every subclass instance is counted and
        /// given a serial before its own fields are set.
        /// </summary>
        public DRAROVEL_BaseObject()
        {
            AfterConstruction();
        }

        protected internal virtual void doDestroy
        (
        )
        {
            #region -> ns
            #endregion -> ns
        }

        /// <summary>
        /// Each handler from here down to GestureTimerTimer passes the same fixed string and 0 to
        /// __Global.reportUnsupported and does nothing else unless overridden.
        /// </summary>
        protected internal virtual void CMViewerParentShowHint
        (
        )
        {
            #region -> ns
            __Global.reportUnsupported("rF9viQs68qS/fQxML9lnUZ7z45HLu2jAUWhbpf7vNh2vuzFMV4CsFg==", 0d);
            #endregion -> ns
        }

        protected internal virtual void CMTranspOpaqueChange
        (
        )
        {
            #region -> ns
            __Global.reportUnsupported("rF9viQs68qS/fQxML9lnUZ7z45HLu2jAUWhbpf7vNh2vuzFMV4CsFg==", 0d);
            #endregion -> ns
        }

        protected internal virtual void TBChange
        (
        )
        {
            #region -> ns
            __Global.reportUnsupported("rF9viQs68qS/fQxML9lnUZ7z45HLu2jAUWhbpf7vNh2vuzFMV4CsFg==", 0d);
            #endregion -> ns
        }

        protected internal virtual void WMDropMultipleFile
        (
        )
        {
            #region -> ns
            __Global.reportUnsupported("rF9viQs68qS/fQxML9lnUZ7z45HLu2jAUWhbpf7vNh2vuzFMV4CsFg==", 0d);
            #endregion -> ns
        }

        protected internal virtual void WMDropComplete
        (
        )
        {
            #region -> ns
            __Global.reportUnsupported("rF9viQs68qS/fQxML9lnUZ7z45HLu2jAUWhbpf7vNh2vuzFMV4CsFg==", 0d);
            #endregion -> ns
        }

        protected internal virtual void WMDropCompleteDestroy
        (
        )
        {
            #region -> ns
            __Global.reportUnsupported("rF9viQs68qS/fQxML9lnUZ7z45HLu2jAUWhbpf7vNh2vuzFMV4CsFg==", 0d);
            #endregion -> ns
        }

        protected internal virtual void GestureTimerTimer
        (
        )
        {
            #region -> ns
            __Global.reportUnsupported("rF9viQs68qS/fQxML9lnUZ7z45HLu2jAUWhbpf7vNh2vuzFMV4CsFg==", 0d);
            #endregion -> ns
        }

        public void AfterConstruction
        (
        )
        {
            #region -> ns
            __Global._requreInit(this);
            __Global.CachedObjectsCount
 ++;
            // The serial is the counter value after the increment; for example, if
            // CachedObjectsCount was 4, this object gets 5.
            FSerial = __Global.CachedObjectsCount;
            #endregion -> ns
        }

        public long Serial
        {
            get
            {
                return FSerial;
            }
        }
    }

    #endregion
    #region -> DRAROVEL_BaseObjectDisposable
    public class DRAROVEL_BaseObjectDisposable : DRAROVEL_BaseObject, IDisposable
    {
        public virtual void Dispose
        (
        )
        {
            #region -> ns
            // Same pattern as DRAROVEL_ObjectDisposable: no guard, so repeated Dispose calls
            // repeat doDestroy.
            doDestroy();
            #endregion -> ns
        }
    }

    #endregion
    #region -> DRAROVEL_LicenseManager
    public class DRAROVEL_LicenseManager
    {
        public static void SetLicense
        (
            String _code
        )
        {
            #region -> ns.set
            // Overwrites any earlier code; only the last value set is kept.
            __Global.LicenseCode = _code;
            #endregion
        }
    }

    #endregion
}
#endregion -> ns.pas
