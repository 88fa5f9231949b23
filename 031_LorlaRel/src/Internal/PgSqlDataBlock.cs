/*
 * Holds a record of kind, flags and a 32-byte data buffer.
 */
using System;
using LorlaRel.NDK;

namespace Internal
{
  internal struct PgSqlDataBlock
  {
    internal byte Kind;
    internal byte Flags;
    internal byte[] Data;

    public PgSqlDataBlock()
    {
      Kind = 0;
      Flags = 0;
      Data = new byte[32];
    }
  }
}
