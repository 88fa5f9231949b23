using System;
using System.Drawing;

namespace Internal {
    /// <summary>
    /// Writes a record whose position and box are either 16-bit offsets from yuZa or full 32-bit
    /// values.
    /// </summary>
    internal class IAv : LA5 {
        public int duZe;
        public Point yuZa;
        public byte JuZT;
        public int JuZS;
        public int uuZW;
        public override void Pkei(hAC writer) {
            IAv record = this;
            record.BZG4(writer);
            writer.LZGz(zuZ3);
            writer.LZGz(duZe);
            // These zero ints and bytes are constant padding. JuZT is the only varying byte among
            // them, and its position must be kept.
            writer.LZGz(0);
            writer.LZGz(0);
            writer.LZGz(0);
            writer.YZE9(0);
            writer.YZE9(0);
            writer.YZE9(0);
            writer.YZE9(JuZT);
            writer.YZE9(0);
            // In compact form, the offsets of JuZS/uuZW precede the base yuZa, and the box follows
            // as offsets from the same base. Example: JuZS 120 with yuZa.X 100 writes 20.
            if (record.LZGK()) {
                writer.mZEN((short)(JuZS - yuZa.X));
                writer.mZEN((short)(uuZW - yuZa.Y));
                writer.LZGz(yuZa.X);
                writer.LZGz(yuZa.Y);
                writer.mZEN((short)(xZGG.cZEV - yuZa.X));
                writer.mZEN((short)(xZGG.fZEQ - yuZa.Y));
                writer.mZEN((short)(xZGG.BZEG - yuZa.X));
                writer.mZEN((short)(xZGG.oZEE - yuZa.Y));
            } else {
                writer.LZGz(JuZS);
                writer.LZGz(uuZW);
                writer.LZGz(xZGG.cZEV);
                writer.LZGz(xZGG.fZEQ);
                writer.LZGz(xZGG.BZEG);
                writer.LZGz(xZGG.oZEE);
            }
        }
        public override lAp.MetaClass GetMetaClass() {
            return IAv.MetaClass.Instance;
        }
        public IAv() {
            dz.M7xdy9o0nyDgeRAAAy();
            gSk.t6mT();
        }
        public class MetaClass : LA5.MetaClass {
            public static readonly IAv.MetaClass Instance;
            protected internal MetaClass() {
                dz.M7xdy9o0nyDgeRAAAy();
                gSk.t6mT();
            }
            static MetaClass() {
                dz.M7xdy9o0nyDgeRAAAy();
                gSk.t6mT();
                Instance = new IAv.MetaClass();
            }
            public override Type ActualType() {
                return typeof(IAv);
            }
            public override object @new() {
                return new IAv();
            }
        }
    }
}
