using System;
using System.Collections.Generic;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Runs pipeline operations over named variables (layers and other objects that the
  ///   operations read and write by name), collecting the errors they log and passing on
  ///   their progress.
  /// </summary>
  public class DRAROVEL_Pipeline
  {
    readonly Dictionary<string, object> FVars = new Dictionary<string, object>( StringComparer.OrdinalIgnoreCase ) ;
    readonly List<string> FErrors = new List<string>() ;

    /// <summary>Progress of the running operation.</summary>
    public event DRAROVEL_BusyEvent BusyEvent ;

    /// <summary>Object named _name; null when there is none.</summary>
    public object GetVar( string _name )
    {
      object o ;
      return FVars.TryGetValue( _name ?? "", out o ) ? o : null ;
    }

    /// <summary>Names _value as _name (null removes the name).</summary>
    public void SetVar( string _name, object _value )
    {
      if ( _value == null ) FVars.Remove( _name ?? "" ) ;
      else FVars[_name ?? ""] = _value ;
    }

    /// <summary>Errors logged by the operations, each as "line: message".</summary>
    public IList<string> Errors
    {
      get { return FErrors ; }
    }

    /// <summary>Logs _message of the operation at line _line.</summary>
    public void LogError( int _line, string _message )
    {
      FErrors.Add( _line + ": " + _message ) ;
    }

    /// <summary>Passes progress of an operation on; true when asked to abort.</summary>
    public bool RaiseBusy( object _sender, DRAROVEL_BusyEventArgs _e )
    {
      BusyEvent?.Invoke( _sender, _e ) ;
      return _e.Abort ;
    }

    /// <summary>
    ///   Runs _operation: defines its parameters, gives them the values of _params (pairs
    ///   of name and value) and executes it when every required one is given; false when it
    ///   logged an error or failed.
    /// </summary>
    public bool Execute( DRAROVEL_PipelineOperationAbstract _operation, params string[] _params )
    {
      int errors = FErrors.Count ;
      _operation.Initialize() ;
      for ( int i = 0 ; i + 1 < _params.Length ; i += 2 )
      {
        DRAROVEL_PipelineParameter p = _operation.FindParam( _params[i] ) ;
        if ( p == null )
          _operation.LogError( LorlaRel.RTL.__Global.Format( "Unknown parameter \"%s\"", new object[] { _params[i] } ) ) ;
        else
          p.Value = _params[i + 1] ?? "" ;
      }
      foreach ( DRAROVEL_PipelineParameter p in _operation.Params )
        if ( p.Required && string.IsNullOrEmpty( p.Value ) )
          _operation.LogError( LorlaRel.RTL.__Global.Format( "Parameter \"%s\" is required", new object[] { p.Name } ) ) ;
      if ( FErrors.Count == errors )
      {
        try
        {
          _operation.Execute() ;
        }
        catch ( Exception e )
        {
          // A failing operation ends with its error logged, like the errors it logs itself.
          _operation.LogError( e.Message ) ;
        }
      }
      return FErrors.Count == errors ;
    }
  }
}
