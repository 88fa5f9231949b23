using System;
using System.Drawing;
using LorlaRel.RTL;


namespace Internal {
    /// <summary>
    /// A record written as a fixed sequence of fields. The field order here is the stream layout,
    /// so reordering breaks readers.
    /// </summary>
    internal class dA7 : LA5 {
        public short TuZp;
        public int puZR;
        public short wuZU;
        public byte fuZA;
        public byte RuZn;
        public byte wuZX;
        public byte CuZY;
        public byte buZv;
        public byte OuZx;
        public int LuZM;
        public int TuZB;
        public int HuZw;
        public byte euZs;
        public byte yuZ8;
        public override void Pkei(hAC writer) {
            dA7 record = this;
            BZG4(writer);
            writer.LZGz(zuZ3);
            // fuZ7 and puZR are cut to 16 bits here. Higher bits are dropped without any check.
            writer.mZEN((short)fuZ7);
            writer.mZEN(TuZp);
            writer.mZEN((short)puZR);
            writer.mZEN(wuZU);
            writer.YZE9(fuZA);
            writer.YZE9(RuZn);
            writer.YZE9(wuZX);
            writer.YZE9(CuZY);
            writer.YZE9(buZv);
            writer.YZE9(OuZx);
            // The point and the box use the same LZGK() choice as HuZw, so the compact or full
            // width is uniform across the record.
            writer.huNR(__Global.Point(LuZM, TuZB), record.LZGK());
            // HuZw is a short when compact and an int otherwise. In compact form, values outside
            // the short range wrap.
            if (record.LZGK()) {
                writer.mZEN((short)HuZw);
            } else {
                writer.LZGz(HuZw);
            }

            writer.YZE9(euZs);
            writer.duNU(xZGG, record.LZGK());
            writer.YZE9(yuZ8);
        }
        public override lAp.MetaClass GetMetaClass() {
            return dA7.MetaClass.Instance;
        }
        public dA7() {
            dz.M7xdy9o0nyDgeRAAAy();
            gSk.t6mT();
        }
        public class MetaClass : LA5.MetaClass {
            public static readonly dA7.MetaClass Instance;
            protected internal MetaClass() {
                dz.M7xdy9o0nyDgeRAAAy();
                gSk.t6mT();
            }
            static MetaClass() {
                dz.M7xdy9o0nyDgeRAAAy();
                gSk.t6mT();
                Instance = new dA7.MetaClass();
            }
            public override Type ActualType() {
                return typeof(dA7);
            }
            public override object @new() {
                return new dA7();
            }
        }
    }
}
