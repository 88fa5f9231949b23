/*
 * Holds the fields of a section header record as bytes, an int and a short, plus two fixed-size
 * byte arrays. The constructor sets every field to zero.
 */
using LorlaRel.NDK;
using System;

namespace Internal
{
    internal class SectionHeader
    {
        public System.Byte[] Bytes1;
        public System.Byte Byte1;
        public System.Int32 Int1;
        public System.Byte Byte2;
        public System.Byte Byte3;
        public System.Int16 Short1;
        public System.Byte Byte4;
        public System.Byte[] Bytes2;
        public System.Byte Byte5;
        public SectionHeader()
        {
            // Both arrays start null, so each Array.Resize allocates a fresh array, 11 bytes here
            // and 10 for Bytes2, and the loops then write zero into each element.
            System.Array.Resize<System.Byte>(ref Bytes1, 11);
            for (int i = 0, i_ub = (Bytes1 != null ? Bytes1.Length : 0) - 1; i <= i_ub; i++) Bytes1[i] = 0;
            Byte1 = 0;
            Int1 = 0;
            Byte2 = 0;
            Byte3 = 0;
            Short1 = 0;
            Byte4 = 0;
            System.Array.Resize<System.Byte>(ref Bytes2, 10);
            for (int i1 = 0, i1_ub = (Bytes2 != null ? Bytes2.Length : 0) - 1; i1 <= i1_ub; i1++) Bytes2[i1] = 0;
            Byte5 = 0;
        }
    }
}
