/*
 * Checks the binary layout of drawing records. A record whose bounding box fits 16-bit offsets
 * from its base point is written in a compact form, one that doesn't is written in full, and an
 * empty record writes nothing.
 */
using System;
using System.Drawing;
using System.IO;
using Internal;
using Xunit;

namespace LorlaRel.Tests
{
  public class DrawingRecordTests
  {
    private static byte[] Write( DrawingRecord _record )
    {
      var ms = new MemoryStream() ;
      // The writer wraps the memory stream, so the returned array is exactly what the record
      // wrote.
      _record.Write( new DrawingRecordWriter( ms ) ) ;
      return ms.ToArray() ;
    }

    // A box that fits 16-bit offsets is written compact: offsets from the base point as shorts.
    [Theory]
    [InlineData( 200, 49 )]
    [InlineData( 40000, 53 )]
    public void RecordsAreCompactWhenTheirBoxFits( int _right, int _length )
    {
      // With Right 200 the widest offset from X 100 is 100, which fits a short, giving 49 bytes.
      // With Right 40000 it is 39900, beyond 32767, so 32-bit values are used and the record grows
      // to 53 bytes.
      var rec = new IAv { Kind = 84, BasePoint = new Point( 100, 50 ), JuZS = 120, uuZW = 60,
                          Bounds = new RecordBounds { Left = 100, Top = 50, Right = _right, Bottom = 90 } } ;
      var bytes = Write( rec ) ;
      Assert.Equal( _length, bytes.Length ) ;
      // In both forms the first four bytes hold Kind as an Int32.
      Assert.Equal( 84, BitConverter.ToInt32( bytes, 0 ) ) ;
      if ( _length == 49 ) Assert.Equal( 20, BitConverter.ToInt16( bytes, 29 ) ) ;   // JuZS - BasePoint.X
      else                 Assert.Equal( 120, BitConverter.ToInt32( bytes, 29 ) ) ;
      // A new MAl writes no bytes at all.
      Assert.Empty( Write( new MAl() ) ) ;
    }
  }
}
