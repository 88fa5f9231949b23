namespace LorlaRel.NDK
{
  /// <summary>
  ///   A pipeline operation from a source layer to a destination layer, both named among the
  ///   pipeline's variables by its "Source" and "Destination" parameters.
  /// </summary>
  public abstract class DRAROVEL_PipelineOperationExtendedAbstract : DRAROVEL_PipelineOperationAbstract
  {
    protected DRAROVEL_PipelineOperationExtendedAbstract( DRAROVEL_Pipeline _pipeline, string _name, int _line )
      : base( _pipeline, _name, _line )
    {
    }

    public override void Initialize()
    {
      base.Initialize() ;
      defineParam( "Source", DRAROVEL_PipelineParameterType.String, double.NaN, double.NaN, true, "", "" ) ;
      defineParam( "Destination", DRAROVEL_PipelineParameterType.String, double.NaN, double.NaN, true, "", "" ) ;
    }

    public new abstract class MetaClass : DRAROVEL_PipelineOperationAbstract.MetaClass
    {
      protected internal MetaClass() { }
    }
  }
}
