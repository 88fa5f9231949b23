/*
 * Tests the static aggregator factory: registering names with a meta class, listing the names
 * sorted, and building an instance of the meta class's type for a layer by name.
 */
using System;
using LorlaRel.NDK;
using Xunit;

namespace LorlaRel.Tests
{
  public class DynamicAggregatorTests
  {
    private class Counter : DRAROVEL_DynamicAggregatorAbstract
    {
      public Counter( DRAROVEL_LayerVector _layer ) : base( _layer ) { }

      public class Meta : MetaClass
      {
        /// <summary>
        /// The factory builds instances of the type returned here.
        /// </summary>
        public override Type ActualType() => typeof( Counter ) ;
      }
    }

    [Fact]
    public void RegisteredAggregatorsAreListedAndBuiltForALayer()
    {
      // Registration is static, so these names stay in the factory for later tests in the same
      // process.
      DRAROVEL_DynamicAggregatorFactory.Register( "ZZ-Count", new Counter.Meta() ) ;
      DRAROVEL_DynamicAggregatorFactory.Register( "AA-Count", new Counter.Meta() ) ;
      var names = DRAROVEL_DynamicAggregatorFactory.Names ;
      // ZZ-Count was registered first, yet AA-Count is listed before it, so Names is sorted rather
      // than kept in registration order.
      Assert.True( names.IndexOf( "AA-Count" ) < names.IndexOf( "ZZ-Count" ) ) ;

      var layer = new DRAROVEL_LayerVector() ;
      var agg = DRAROVEL_DynamicAggregatorFactory.CreateInstance( "ZZ-Count", layer ) ;
      Assert.IsType<Counter>( agg ) ;
      Assert.Same( layer, agg.Layer ) ;
      Assert.Equal( "ZZ-Count", agg.Name ) ;
      Assert.False( agg.useConfig ) ;
      // An unregistered name gives null, not an exception.
      Assert.Null( DRAROVEL_DynamicAggregatorFactory.CreateInstance( "none", layer ) ) ;
    }
  }
}
