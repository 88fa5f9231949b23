using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Writers of the geometry exporters: each copies its bytes to _pos in _buf and moves _pos past
  ///   them. The same members stand in Internal.CS.cs, which is left out of the build; this file
  ///   goes when that one compiles.
  /// </summary>
  public static partial class __Global
  {
    internal static void WriteBytes( ref byte[] _buf, ref int _pos, byte[] _src, uint _count )
    {
      Buffer.BlockCopy( _src, 0, _buf, _pos, (int)_count ) ;
      _pos += (int)_count ;
    }

    internal static void WriteZeros( ref byte[] _buf, ref int _pos, uint _count )
    {
      Array.Clear( _buf, _pos, (int)_count ) ;
      _pos += (int)_count ;
    }

    /// <summary>Little-endian whatever the platform byte order.</summary>
    internal static void WriteUInt32( ref byte[] _buf, ref int _pos, uint _val )
    {
      WriteBytes( ref _buf, ref _pos, new[] { (byte)_val, (byte)( _val >> 8 ), (byte)( _val >> 16 ), (byte)( _val >> 24 ) }, 4 ) ;
    }

    internal static void WriteDouble( ref byte[] _buf, ref int _pos, double _val )
    {
      WriteBytes( ref _buf, ref _pos, BitConverter.GetBytes( _val ), 8 ) ;
    }

    /// <summary>X then Y, as doubles.</summary>
    internal static void WritePoint( ref byte[] _buf, ref int _pos, DRAROVEL_Point _ptg )
    {
      WriteDouble( ref _buf, ref _pos, _ptg.X ) ;
      WriteDouble( ref _buf, ref _pos, _ptg.Y ) ;
    }
  }
}
