using System;
using System.Drawing;

namespace Internal {
    /// <summary>
    /// Writes one drawing record. When LZGK() is true, points and box corners go out as 16-bit
    /// offsets from DuZ2. Otherwise they go out as full 32-bit values.
    /// </summary>
    internal class sAE : LA5 {
        public ushort KuZI;
        public Point NuZj;
        public Point DuZ2;
        public byte luZi;
        public byte QuZH;
        public bool WuZC;
        public override void Pkei(hAC writer) {
            sAE record = this;
            record.BZG4(writer);
            writer.LZGz(zuZ3);
            if (WuZC) {
                // When WuZC is set, the top bit of this 32-bit field is set, so the flag and fuZ7
                // share one value. This means fuZ7 must fit in the low 31 bits.
                writer.LZGz((int)(fuZ7 | 0x80000000));
            } else {
                writer.LZGz((int)fuZ7);
            }

            // KuZI is written for every uZGV except 7 and 8, so readers must make the same check
            // to stay aligned.
            if (uZGV == 7 ? false : !(uZGV == 8)) {
                writer.mZEN((short)KuZI);
            }

            // The two 16-bit offsets come before the 32-bit base. Example: NuZj (1000,500) with
            // DuZ2 (900,450) writes 100, 50, 900, 450. Differences outside the short range wrap
            // silently.
            if (record.LZGK()) {
                writer.mZEN((short)(NuZj.X - DuZ2.X));
                writer.mZEN((short)(NuZj.Y - DuZ2.Y));
                writer.LZGz(DuZ2.X);
                writer.LZGz(DuZ2.Y);
            } else {
                writer.LZGz(NuZj.X);
                writer.LZGz(NuZj.Y);
            }

            // The box corners use the same base DuZ2 as the point above, so the stream holds that
            // base only once.
            if (record.LZGK()) {
                writer.mZEN((short)(xZGG.cZEV - DuZ2.X));
                writer.mZEN((short)(xZGG.fZEQ - DuZ2.Y));
                writer.mZEN((short)(xZGG.BZEG - DuZ2.X));
                writer.mZEN((short)(xZGG.oZEE - DuZ2.Y));
            } else {
                writer.LZGz(xZGG.cZEV);
                writer.LZGz(xZGG.fZEQ);
                writer.LZGz(xZGG.BZEG);
                writer.LZGz(xZGG.oZEE);
            }

            writer.YZE9(luZi);
            // QuZH is written only when uZGV is 13, 14, 46 or 47.
            if (!(!(uZGV != 14 ? uZGV == 13 : true) ? uZGV == 47 : true) ? uZGV == 46 : true) {
                writer.YZE9(QuZH);
            }
        }
        public override lAp.MetaClass GetMetaClass() {
            return sAE.MetaClass.Instance;
        }
        public sAE() {
            dz.M7xdy9o0nyDgeRAAAy();
            gSk.t6mT();
        }
        public class MetaClass : LA5.MetaClass {
            public static readonly sAE.MetaClass Instance;
            protected internal MetaClass() {
                dz.M7xdy9o0nyDgeRAAAy();
                gSk.t6mT();
            }
            static MetaClass() {
                dz.M7xdy9o0nyDgeRAAAy();
                gSk.t6mT();
                Instance = new sAE.MetaClass();
            }
            public override Type ActualType() {
                return typeof(sAE);
            }
            public override object @new() {
                return new sAE();
            }
        }
    }
}
