/*
 * Tests the stream helpers. CopyFrom must copy only what each read returned, even from a source
 * that hands out a few bytes at a time or ends early. DRAROVEL_BaseStream's typed write must
 * report its size and reach the wrapped stream.
 */
using System;
using System.IO;
using LorlaRel.RTL;
using Xunit;

namespace LorlaRel.Tests
{
  public class DRAROVEL_BaseStreamMendTests
  {
    /// <summary>Source that hands out at most three bytes per read, as a network or pipe stream may.</summary>
    private class TrickleStream : MemoryStream
    {
      public TrickleStream( byte[] _data ) : base( _data ) { }
      public override int Read( byte[] _buffer, int _offset, int _count )
        => base.Read( _buffer, _offset, Math.Min( _count, 3 ) );
    }

    [Fact]
    public void CopyFromWritesOnlyTheBytesRead()
    {
      var data = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

      var whole = new MemoryStream();
      // A count of 0 copies to the end of the source and returns the 10 bytes copied.
      Assert.Equal( 10, whole.CopyFrom( new TrickleStream( data ), 0 ) );
      Assert.Equal( data, whole.ToArray() );

      var past = new MemoryStream();
      // Asking for 20 bytes from a 10-byte source returns 10 and writes nothing extra.
      Assert.Equal( 10, past.CopyFrom( new MemoryStream( data ), 20 ) );
      Assert.Equal( data, past.ToArray() );
    }

    [Fact]
    public void TypedWriteReportsItsSizeAndDisposeEnds()
    {
      var ms = new MemoryStream();
      var s = new DRAROVEL_BaseStream( ms );

      Assert.Equal( 4, s.WriteInteger( 0x01020304, 4 ) );
      s.Dispose();

      // Little-endian: 0x01020304 comes out as 4, 3, 2, 1. MemoryStream.ToArray also works on a
      // closed stream, so this holds whether or not Dispose closed ms.
      Assert.Equal( new byte[] { 4, 3, 2, 1 }, ms.ToArray() );
    }
  }
}
