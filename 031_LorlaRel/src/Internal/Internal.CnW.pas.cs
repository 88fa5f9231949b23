/*
 * Defines a pipeline operation that evaluates a raster algebra formula. Initialize declares a
 * Result parameter, ten inputs named Layer0 through Layer9, and a Formula. Execute reads those
 * parameters and registers the result layer and each input that resolves, under the same names. It
 * then runs the formula and frees the algebra object afterwards. MetaClass holds one shared
 * instance that reports this type and builds new operations for a pipeline.
 */
using System;
using BigInt = System.Int64;
using Unicode = System.String;

namespace Internal
{
  internal class RasterAlgebraOperation : LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract
  {
    public class MetaClass : LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract.MetaClass
    {
      protected internal MetaClass ()
      {
        dz.M7xdy9o0nyDgeRAAAy();
        gSk.t6mT();
      }


      static MetaClass ()
      {
        dz.M7xdy9o0nyDgeRAAAy();
        gSk.t6mT();
        // Instance is created once here, so GetMetaClass returns the same object on every call.
        Instance = new MetaClass();
      }

      public override System.Type ActualType ()
      {
        return typeof(RasterAlgebraOperation);
      }

      public override object @new (LorlaRel.NDK.DRAROVEL_Pipeline _pipeline, string _name, int _line)
      {
        return new RasterAlgebraOperation(_pipeline, _name, _line) ;
      }

        public static readonly MetaClass Instance;
    };

    public const string PARAM_LAYER = "Layer";
    public const string PARAM_FORMULA = "Formula";

    public RasterAlgebraOperation (LorlaRel.NDK.DRAROVEL_Pipeline _pipeline, string _name, int _line)
      : base( _pipeline, _name, _line )
    {
      dz.M7xdy9o0nyDgeRAAAy();
      gSk.t6mT();
    }

    public override LorlaRel.NDK.DRAROVEL_PipelineOperationAbstract.MetaClass GetMetaClass ()
    {
      return MetaClass.Instance;
    }

    public override void Initialize ()
    {
      #region begin

      defineParam( "Result", LorlaRel.NDK.DRAROVEL_PipelineParameterType.String,
                   Double.NaN, Double.NaN, true, "", ""
                 );
      // The loop runs from 0 to 9 inclusive and yields Layer0 through Layer9. Execute relies on
      // the same bound and names, so both loops must change together.
      for( int i = 0; i <= 9; i++ ) {
        defineParam( PARAM_LAYER + LorlaRel.RTL.__Global.IntToStr(i), LorlaRel.NDK.DRAROVEL_PipelineParameterType.String,
                     Double.NaN, Double.NaN, false, "", ""
                   );
      }

      defineParam( PARAM_FORMULA, LorlaRel.NDK.DRAROVEL_PipelineParameterType.String,
                   Double.NaN, Double.NaN, true, "", ""
                 );


      #endregion begin
    }

    public override void Execute ()
    {
      #region begin

      var _layer      = default( LorlaRel.NDK.DRAROVEL_Layer );
      var _res_layer  = ParamAsLayerPixel( "Result" );
      var _formula    = ParamAsString( PARAM_FORMULA );

      var _algebra = new LorlaRel.NDK.DRAROVEL_RasterAlgebra();
      try {

        _algebra.AddLayer( _res_layer, "Result" );

        for( int i = 0; i <= 9; i++ ) {
          // Slots for which TryParamAsLayer returns false are skipped, so unset inputs are never
          // added. The same _layer variable is reused through ref on each pass.
          if( TryParamAsLayer( PARAM_LAYER + LorlaRel.RTL.__Global.IntToStr(i), ref _layer ) ) {
            _algebra.AddLayer( _layer, PARAM_LAYER + LorlaRel.RTL.__Global.IntToStr(i) );
          }
        }

        _algebra.BusyEventManager.UseProgressThreshold = false ;
        // The handler is attached before Execute so that busy events raised during evaluation
        // reach DoBusyEvent.
        _algebra.BusyEvent += DoBusyEvent ;
        _algebra.Execute( _formula );
      }
      finally {
        // FreeObject takes a ref object, so the algebra is passed through _obj and cast back. This
        // block runs even if Execute throws.
        object _obj = _algebra;
        LorlaRel.RTL.__Global.FreeObject( ref _obj );
        _algebra = (LorlaRel.NDK.DRAROVEL_RasterAlgebra)_obj;
      }

      #endregion begin
    }
  }
}
