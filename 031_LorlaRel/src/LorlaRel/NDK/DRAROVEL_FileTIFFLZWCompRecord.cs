/*
 * Holds the working state of a code-table encoder and its tiled output as public fields for other
 * code to read and update. These cover code widths and special codes, a hash table with a matching
 * code table, a bit accumulator, and tile counts, offsets and byte sizes.
 */
namespace LorlaRel.NDK {
    public class DRAROVEL_FileTIFFLZWCompRecord {
        public int inPos;
        public byte[] outBuff;
        public int countDown;
        public byte[] inData;
        public int initBits;
        public int nBits;
        public int maxCode;
        public int clearCode;
        public int eofCode;
        public int freeEnt;
        public int clearFlag;
        public int aCount;
        public int[] hTab;
        public ushort[] codeTab;
        public uint currAccum;
        public int currBits;
        public byte[] accum;
        public int gInitBits;
        public int fCode;
        public int i;
        public int c;
        public int ent;
        public int disp;
        public int hSizeReg;
        public int hShift;
        public int tileWidth;
        public int tileLength;
        public int numberOfTiles;
        public int tileRows;
        public int tileColumns;
        public int currTile;
        public uint[] tileOffsets;
        public uint[] tileBytes;
        public bool finishTile;
        public DRAROVEL_FileTIFFLZWCompRecord() {
            dz.M7xdy9o0nyDgeRAAAy();
            Internal.gSk.t6mT();
            // hTab and codeTab get the same length, so one index can address both, and accum gets
            // 256 bytes.
            hTab = new int[119001];
            codeTab = new ushort[119001];
            accum = new byte[256];
        }
    }
}
