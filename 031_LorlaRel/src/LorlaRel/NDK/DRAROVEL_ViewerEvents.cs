using System;

namespace LorlaRel.NDK
{
  /// <summary>A layer was added to or deleted from the viewer.</summary>
  public delegate void DRAROVEL_LayerEvent( object _sender, DRAROVEL_LayerEventArgs _e ) ;

  /// <summary>The editor snapped a point.</summary>
  public delegate void DRAROVEL_EditorSnapPointEvent( object _sender, DRAROVEL_EditorSnapPointEventArgs _e ) ;

  /// <summary>The editor changed a point.</summary>
  public delegate void DRAROVEL_EditorPointChangeEvent( object _sender, DRAROVEL_EditorPointChangeEventArgs _e ) ;

  /// <summary>The editor moved a point.</summary>
  public delegate void DRAROVEL_EditorPointMoveEvent( object _sender, DRAROVEL_EditorPointMoveEventArgs _e ) ;

  /// <summary>Drawing a layer failed; a handler that sets Handled lets painting go on.</summary>
  public delegate void DRAROVEL_PaintExceptionEvent( object _sender, DRAROVEL_PaintExceptionEventArgs _e ) ;

  /// <summary>The layer (or other source) whose drawing failed, and the exception.</summary>
  public class DRAROVEL_PaintExceptionEventArgs : EventArgs
  {
    public DRAROVEL_PaintExceptionEventArgs( string _message, Exception _exception )
    {
      Message   = _message ;
      Exception = _exception ;
    }

    public string Message { get ; }

    public Exception Exception { get ; }

    public bool Handled { get ; set ; }
  }

  /// <summary>A template token (for example a password request) that a handler fills.</summary>
  public class DRAROVEL_TemplateProducerEventArgs : EventArgs
  {
    public DRAROVEL_TemplateProducerEventArgs( string _token )
    {
      Token = _token ;
    }

    public string Token { get ; }
  }

  /// <summary>Codes the viewer window sends its subscribers (NotifySubscribers).</summary>
  public enum DRAROVEL_ViewerNotify
  {
    /// <summary>The view was redrawn for a new extent (also sent after each 2D update).</summary>
    ExtentChanged = 1
  }
}
