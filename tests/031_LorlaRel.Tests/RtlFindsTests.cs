using System.IO;
using System.Threading;
using LorlaRel.RTL;
using Xunit;

namespace LorlaRel.Tests
{
  public class RtlFindsTests
  {
    /// <summary>Thread whose constructor sets a field only after the base constructor has run.</summary>
    private class ProbeThread : TThread
    {
      private readonly int FValue ;
      public int Seen = -1 ;
      public readonly ManualResetEventSlim Done = new ManualResetEventSlim() ;

      public ProbeThread( int _value ) : base( false )
      {
        Thread.Sleep( 100 ) ;                                     // time for a thread started early
        FValue = _value ;
        AfterConstruction() ;
      }

      protected internal override void Execute()
      {
        Seen = FValue ;
        Done.Set() ;
      }
    }

    [Fact]
    public void ThreadNotCreatedSuspendedRunsAfterItsSubclassConstructor()
    {
      var th = new ProbeThread( 7 ) ;
      Assert.True( th.Done.Wait( 5000 ) ) ;
      Assert.Equal( 7, th.Seen ) ;
    }

    [Fact]
    public void BufferReadAtTheEndReportsTheBytesItGot()
    {
      var s = new DRAROVEL_BaseStream( new MemoryStream( new byte[] { 5, 1, 2 } ) ) ;
      byte b = 0 ;
      int i = 0 ;

      Assert.Equal( 1, s.ReadByteBuffer( ref b, 1 ) ) ;
      Assert.Equal( 2, s.ReadIntegerBuffer( ref i, 4 ) ) ;      // two of four bytes left
      Assert.Equal( 0x0201, i ) ;
      Assert.Equal( 0, s.ReadByteBuffer( ref b, 1 ) ) ;          // at the end
    }
  }
}
