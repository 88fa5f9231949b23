using System;
using System.Drawing;
using System.IO;

namespace Internal {
    /// <summary>
    /// Bounds of a drawing record: left, top, right, bottom.
    /// </summary>
    internal struct yAB {
        public int cZEV;
        public int fZEQ;
        public int BZEG;
        public int oZEE;
    }

    /// <summary>
    /// Little-endian writer the drawing records write themselves through. Compact forms write
    /// 16-bit values, full forms 32-bit ones.
    /// </summary>
    internal class hAC {
        private readonly BinaryWriter writer;
        public hAC(Stream stream) {
            writer = new BinaryWriter(stream);
        }
        public void LZGz(int value) {
            writer.Write(value);
        }
        public void mZEN(short value) {
            writer.Write(value);
        }
        public void YZE9(byte value) {
            writer.Write(value);
        }
        public void huNR(Point point, bool compact) {
            if (compact) {
                mZEN((short)point.X);
                mZEN((short)point.Y);
            } else {
                LZGz(point.X);
                LZGz(point.Y);
            }
        }
        public void duNU(yAB bounds, bool compact) {
            huNR(new Point(bounds.cZEV, bounds.fZEQ), compact);
            huNR(new Point(bounds.BZEG, bounds.oZEE), compact);
        }
    }

    /// <summary>
    /// A drawing record that writes its own bytes; the meta class creates records by kind.
    /// </summary>
    internal abstract class lAp {
        public abstract void Pkei(hAC writer);
        public abstract lAp.MetaClass GetMetaClass();
        public abstract class MetaClass {
            protected internal MetaClass() {
            }
            public abstract Type ActualType();
            public abstract object @new();
        }
    }

    /// <summary>
    /// A drawing record with a kind, a flags value and a bounding box. Its header is the kind;
    /// it is written in compact form when the box fits 16-bit offsets.
    /// </summary>
    internal abstract class LA5 : lAp {
        public int uZGV;
        public int zuZ3;
        public uint fuZ7;
        public yAB xZGG;
        public void BZG4(hAC writer) {
            writer.LZGz(uZGV);
        }
        public bool LZGK() {
            return xZGG.BZEG - xZGG.cZEV <= short.MaxValue && xZGG.oZEE - xZGG.fZEQ <= short.MaxValue;
        }
        public new abstract class MetaClass : lAp.MetaClass {
            protected internal MetaClass() {
            }
        }
    }
}
