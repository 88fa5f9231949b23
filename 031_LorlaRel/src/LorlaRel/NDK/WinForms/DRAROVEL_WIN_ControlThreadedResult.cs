//===========================================================================
//
//                                 LorlaRel NDK
//                  DRAROVEL_ControlThreadedResult Implementation
//
//===========================================================================

#pragma warning disable 1591

using System;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Drw = System.Drawing;
using Drwn = System.Drawing.Drawing2D;


using LorlaRel.NDK;
using LorlaRel.RTL;


namespace LorlaRel.NDK.WinForms
{
  // Threaded result
  class DRAROVEL_ControlThreadedResult : System.IAsyncResult
  {
    /// <summary>
    /// Builds a result that is finished from the start. The ManualResetEvent is created signaled,
    /// so a wait on AsyncWaitHandle returns at once, and IsCompleted reports true. The outcome is
    /// carried by _result or _exception; nothing here checks which one is set.
    /// </summary>
    public static DRAROVEL_ControlThreadedResult GetCompletedResult( Object _result, System.Exception _exception) {
      ManualResetEvent mre = new ManualResetEvent(true);
      return new DRAROVEL_ControlThreadedResult(_result, _exception, true, mre);
    }

    /// <summary>
    /// The constructor is private, so instances come only from GetCompletedResult. The wait handle
    /// passed in is handed out by AsyncWaitHandle.
    /// </summary>
    private DRAROVEL_ControlThreadedResult (
      Object _result, System.Exception _exception,
      bool _done, ManualResetEvent _mre
    ) {
      result = _result;
      exception = _exception;
      done = _done;
      waitEvent = _mre;
    }

    private Object result;
    private System.Exception exception;
    private bool done;
    private ManualResetEvent waitEvent;

    public Boolean IsCompleted {
      get
      {
        return done;
      }
    }
    /// <summary>
    /// Returns false in every case; it does not follow the done flag.
    /// </summary>
    public Boolean CompletedSynchronously {
      get { return false; }
    }
    public WaitHandle AsyncWaitHandle {
      get {
        return waitEvent;
      }
    }
    /// <summary>
    /// Returns the same object as Result, not a separate caller-supplied state.
    /// </summary>
    public Object AsyncState {
      get {
        return result;
      }
    }
    /// <summary>
    /// Holds the exception stored at creation. Callers read it together with Result to tell success
    /// from failure.
    /// </summary>
    public Exception Exception {
      get {
        return exception;
      }
    }
    public Object Result {
      get {
        return result;
      }
    }
  }


  /// <summary>
  ///   Event arguments for transferred event.
  /// </summary>
  public class T_EffectClickEventArgs : System.EventArgs
  {
    /// <summary>
    /// Holds a click position as two floats. Nothing here fixes their unit or coordinate space.
    /// </summary>
    public T_EffectClickEventArgs(
      float _x,
      float _y
    ) {
      X = _x;
      Y = _y;
    }
    public float X;
    public float Y;
  }

}
#pragma warning restore 1591
