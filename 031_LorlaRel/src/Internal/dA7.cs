/*
 * Serializes one bounded drawing record as a fixed header (kind, zuZ3, four 16-bit values, six
 * bytes), followed by a point, HuZw, euZs, the Bounds box and yuZ8. IsCompact() decides the width
 * of the point, HuZw and the box together. The nested MetaClass is a singleton that reports dA7
 * and creates new instances.
 */
using System;
using System.Drawing;
using LorlaRel.RTL;


namespace Internal {
    internal class dA7 : BoundedDrawingRecord {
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
        public override void Write(DrawingRecordWriter writer) {
            dA7 record = this;
            WriteKind(writer);
            writer.WriteInt32(zuZ3);
            // fuZ7 and puZR are ints cut to 16 bits. For example, puZR 70000 goes out as 4464,
            // since the high bits are dropped.
            writer.WriteInt16((short)fuZ7);
            writer.WriteInt16(TuZp);
            writer.WriteInt16((short)puZR);
            writer.WriteInt16(wuZU);
            writer.WriteByte(fuZA);
            writer.WriteByte(RuZn);
            writer.WriteByte(wuZX);
            writer.WriteByte(CuZY);
            writer.WriteByte(buZv);
            writer.WriteByte(OuZx);
            // The point and the box use the same IsCompact() choice as HuZw, so the compact or full
            // width is uniform across the record.
            writer.WritePoint(__Global.Point(LuZM, TuZB), record.IsCompact());
            if (record.IsCompact()) {
                // In the compact form HuZw keeps only its low 16 bits, so 40000 is written as
                // -25536.
                writer.WriteInt16((short)HuZw);
            } else {
                writer.WriteInt32(HuZw);
            }

            // euZs sits between HuZw and the box, so its offset shifts by two bytes between the
            // compact and full forms.
            writer.WriteByte(euZs);
            writer.WriteBounds(Bounds, record.IsCompact());
            writer.WriteByte(yuZ8);
        }
        public override DrawingRecord.MetaClass GetMetaClass() {
            return dA7.MetaClass.Instance;
        }
        public dA7() {
            dz.M7xdy9o0nyDgeRAAAy();
            gSk.t6mT();
        }
        public class MetaClass : BoundedDrawingRecord.MetaClass {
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
