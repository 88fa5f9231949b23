using System.IO;
using LorlaRel.RTL;
using Xunit;

namespace LorlaRel.Tests
{
  public class RtlFindsTests
  {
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
