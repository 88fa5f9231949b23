/*
 * Single-bit primitive kind flags, combined with bitwise OR into one mask.
 */
using System;

namespace Internal {
  internal class AssimpPrimitiveTypes
	{
        public const Int32 Point = 0x1;
        public const Int32 Line = 0x2;
        public const Int32 Triangle = 0x4;
        public const Int32 Polygon = 0x8;
    }
}
