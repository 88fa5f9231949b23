/*
 * Holds the fields of a header record as plain bytes, shorts and an int, plus a fixed-size
 * Reserved byte array, all set to zero by the constructor. It has no methods, so filling the
 * fields is left to the code that uses it.
 */
using LorlaRel.NDK;
using System;

namespace Internal
{
    internal class FileHeader
    {
        public System.Byte Byte1;
        public System.Byte Byte2;
        public System.Byte Byte3;
        public System.Byte Byte4;
        public System.Int32 Int1;
        public System.Int16 Short1;
        public System.Int16 Short2;
        public System.Int16 Short3;
        public System.Byte Byte5;
        public System.Byte Byte6;
        public System.Byte[] Reserved;
        public System.Byte Byte7;
        public System.Byte Byte8;
        public System.Int16 Short4;
        public FileHeader()
        {
            Byte1 = 0;
            Byte2 = 0;
            Byte3 = 0;
            Byte4 = 0;
            Int1 = 0;
            Short1 = 0;
            Short2 = 0;
            Short3 = 0;
            Byte5 = 0;
            Byte6 = 0;
            // Reserved starts null here, so Array.Resize allocates a new 12-element array, and the
            // loop then writes zero into each element.
            System.Array.Resize<System.Byte>(ref Reserved, 12);
            for (int i = 0, i_ub = (Reserved != null ? Reserved.Length : 0) - 1; i <= i_ub; i++) Reserved[i] = 0;
            Byte7 = 0;
            Byte8 = 0;
            Short4 = 0;
        }
    }
}
