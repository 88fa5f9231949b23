/*
 * Tests formula functions run against a value stack, and the symbol lookup of the function list.
 */
using Internal;
using Xunit;

namespace LorlaRel.Tests
{
  public class FormulaFunctionTests
  {
    private static float Run( FormulaFunction _fn, params float[] _args )
    {
      var stack = new FormulaValueStack() ;
      // Arguments are pushed in the order given, so the first one ends up deepest on the stack.
      foreach ( var a in _args )
        stack.Push( a ) ;
      return _fn.Execute( stack ) ;
    }

    [Fact]
    public void FunctionsTakeArgumentsFromTheStackAndTreatMissingAsNoData()
    {
      Assert.Equal( 5f, Run( new FunctionIf(), 1, 5, 7 ) ) ;
      Assert.Equal( 7f, Run( new FunctionIf(), 0, 5, 7 ) ) ;
      // With one argument too few, If returns NaN, the no-data result.
      Assert.True( float.IsNaN( Run( new FunctionIf(), 5, 7 ) ) ) ;
      Assert.Equal( 3f, Run( new FunctionMax(), 3 ) ) ;
      // NoData with nothing on the stack reports 1, since the missing argument counts as no data;
      // the defined value 2 gives 0.
      Assert.Equal( 1f, Run( new FunctionNoData() ) ) ;
      Assert.Equal( 0f, Run( new FunctionNoData(), 2 ) ) ;
      // coth(0.5) is 1/tanh(0.5), so its inverse must give back 0.5, checked to 5 places for float
      // precision.
      Assert.Equal( 0.5f, Run( new FunctionArcCoth(), 1 / (float)System.Math.Tanh( 0.5 ) ), 5 ) ;
    }

    [Fact]
    public void FunctionListFindsSymbolsIgnoringCase()
    {
      var list = new FormulaFunctionList() ;
      list.Add( new FunctionSin() ) ;
      list.Add( new FunctionSqrt() ) ;
      list.Add( new FunctionSin() ) ;
      // "sqrt" finds FunctionSqrt at index 1, after the first Sin, so lookup ignores case; a name
      // never added gives -1.
      Assert.Equal( 1, list.IndexOf( "sqrt" ) ) ;
      Assert.Equal( -1, list.IndexOf( "COS" ) ) ;
    }
  }
}
