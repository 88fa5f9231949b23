using System;
using System.Collections.Generic;
using System.Globalization;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   A pipeline operation: its parameters (defined by Initialize, given by the pipeline or
  ///   the parameters editor), their values read as text, numbers or layers named among the
  ///   pipeline's variables, and the work done by Execute.
  /// </summary>
  public abstract class DRAROVEL_PipelineOperationAbstract
  {
    readonly List<DRAROVEL_PipelineParameter> FParams = new List<DRAROVEL_PipelineParameter>() ;

    protected DRAROVEL_PipelineOperationAbstract( DRAROVEL_Pipeline _pipeline, string _name, int _line )
    {
      Parent = _pipeline ;
      Name = _name ?? "" ;
      Line = _line ;
    }

    /// <summary>Pipeline the operation runs in.</summary>
    public DRAROVEL_Pipeline Parent { get ; }

    /// <summary>Name the operation is called by.</summary>
    public string Name { get ; }

    /// <summary>Line of the pipeline text holding the operation.</summary>
    public int Line { get ; }

    /// <summary>Parameters of the operation.</summary>
    public IList<DRAROVEL_PipelineParameter> Params
    {
      get { return FParams ; }
    }

    /// <summary>Outcome of the operation's parameters dialog (true when confirmed).</summary>
    public bool Result { get ; set ; }

    /// <summary>Defines the parameters; the base starts with none.</summary>
    public virtual void Initialize()
    {
      FParams.Clear() ;
    }

    /// <summary>Does the work; the base marks the operation as done (Result).</summary>
    public virtual void Execute()
    {
      Result = true ;
    }

    public abstract DRAROVEL_PipelineOperationAbstract.MetaClass GetMetaClass() ;

    /// <summary>Parameter _name (case ignored); null when not defined.</summary>
    public DRAROVEL_PipelineParameter FindParam( string _name )
    {
      foreach ( DRAROVEL_PipelineParameter p in FParams )
        if ( string.Equals( p.Name, _name, StringComparison.OrdinalIgnoreCase ) )
          return p ;
      return null ;
    }

    /// <summary>Defines (or defines anew) parameter _name.</summary>
    protected void defineParam( string _name, DRAROVEL_PipelineParameterType _type, double _min, double _max,
                                bool _required, string _default, string _predefined )
    {
      DRAROVEL_PipelineParameter p = FindParam( _name ) ;
      if ( p == null )
      {
        p = new DRAROVEL_PipelineParameter() ;
        FParams.Add( p ) ;
      }
      p.Name = _name ;
      p.ParamType = _type ;
      p.MinVal = _min ;
      p.MaxVal = _max ;
      p.Required = _required ;
      p.Default = _default ?? "" ;
      p.Predefined = _predefined ?? "" ;
    }

    /// <summary>Value of parameter _name as given, else its default; empty when not defined.</summary>
    protected string ParamAsString( string _name )
    {
      DRAROVEL_PipelineParameter p = FindParam( _name ) ;
      if ( p == null ) return "" ;
      return string.IsNullOrEmpty( p.Value ) ? p.Default : p.Value ;
    }

    /// <summary>
    ///   Value of parameter _name as a whole number; _default when empty or not a number,
    ///   limited to the parameter's range.
    /// </summary>
    protected int ParamAsInt( string _name, int _default )
    {
      int v ;
      if ( !int.TryParse( ParamAsString( _name ), NumberStyles.Integer, CultureInfo.InvariantCulture, out v ) )
        return _default ;
      return (int)limit( _name, v ) ;
    }

    /// <summary>Value of parameter _name as a number (with a dot); _default when not a number.</summary>
    protected double ParamAsFloat( string _name, double _default )
    {
      double v ;
      if ( !double.TryParse( ParamAsString( _name ), NumberStyles.Float, CultureInfo.InvariantCulture, out v ) )
        return _default ;
      return limit( _name, v ) ;
    }

    /// <summary>Value of parameter _name as true/false (also 1/0); _default otherwise.</summary>
    protected bool ParamAsBool( string _name, bool _default )
    {
      string s = ParamAsString( _name ) ;
      bool v ;
      if ( bool.TryParse( s, out v ) ) return v ;
      if ( s == "1" ) return true ;
      if ( s == "0" ) return false ;
      return _default ;
    }

    double limit( string _name, double _v )
    {
      DRAROVEL_PipelineParameter p = FindParam( _name ) ;
      if ( !double.IsNaN( p.MinVal ) && _v < p.MinVal ) _v = p.MinVal ;
      if ( !double.IsNaN( p.MaxVal ) && _v > p.MaxVal ) _v = p.MaxVal ;
      return _v ;
    }

    /// <summary>
    ///   True with _layer set when parameter _name names a layer among the pipeline's
    ///   variables; false (and _layer unchanged) when the parameter is empty or names none.
    /// </summary>
    protected bool TryParamAsLayer( string _name, ref DRAROVEL_Layer _layer )
    {
      string s = ParamAsString( _name ) ;
      if ( string.IsNullOrEmpty( s ) ) return false ;
      DRAROVEL_Layer l = Parent.GetVar( s ) as DRAROVEL_Layer ;
      if ( l == null ) return false ;
      _layer = l ;
      return true ;
    }

    /// <summary>Pixel layer named by parameter _name; logs an error and gives null when none.</summary>
    protected DRAROVEL_LayerPixel ParamAsLayerPixel( string _name )
    {
      string s = ParamAsString( _name ) ;
      DRAROVEL_LayerPixel l = Parent.GetVar( s ) as DRAROVEL_LayerPixel ;
      if ( l == null )
        LogError( LorlaRel.RTL.__Global.Format( "Layer \"%s\" does not exists or is wrong type", new object[] { s } ) ) ;
      return l ;
    }

    /// <summary>Vector layer named by parameter _name; logs an error and gives null when none.</summary>
    protected DRAROVEL_LayerVector ParamAsLayerVector( string _name )
    {
      string s = ParamAsString( _name ) ;
      DRAROVEL_LayerVector l = Parent.GetVar( s ) as DRAROVEL_LayerVector ;
      if ( l == null )
        LogError( LorlaRel.RTL.__Global.Format( "Layer \"%s\" does not exists or is wrong type", new object[] { s } ) ) ;
      return l ;
    }

    /// <summary>Logs _message as an error of this operation in the pipeline.</summary>
    public void LogError( string _message )
    {
      Parent.LogError( Line, _message ) ;
    }

    /// <summary>Passes progress of the operation's work on to the pipeline.</summary>
    protected void DoBusyEvent( object _sender, DRAROVEL_BusyEventArgs _e )
    {
      Parent.RaiseBusy( this, _e ) ;
    }

    /// <summary>
    ///   Meta object: the operation's type and a factory of a new operation of it.
    /// </summary>
    public abstract class MetaClass
    {
      protected internal MetaClass() { }

      public abstract Type ActualType() ;

      /// <summary>New operation of this type in _pipeline, called _name, at line _line.</summary>
      public virtual object @new( DRAROVEL_Pipeline _pipeline, string _name, int _line )
      {
        return Activator.CreateInstance( ActualType(),
                                         System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
                                         System.Reflection.BindingFlags.NonPublic,
                                         null, new object[] { _pipeline, _name, _line }, null ) ;
      }
    }
  }
}
