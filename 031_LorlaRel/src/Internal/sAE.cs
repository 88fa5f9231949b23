using System;
using System.Drawing;

namespace Internal {
    /// <summary>
    /// Writes one drawing record. When IsCompact() is true, points and box corners go out as 16-bit
    /// offsets from BasePoint. Otherwise they go out as full 32-bit values.
    /// </summary>
    internal class sAE : BoundedDrawingRecord {
        public ushort KuZI;
        public Point NuZj;
        public Point BasePoint;
        public byte luZi;
        public byte QuZH;
        public bool WuZC;
        public override void Write(DrawingRecordWriter writer) {
            sAE record = this;
            record.WriteKind(writer);
            writer.WriteInt32(zuZ3);
            if (WuZC) {
                // When WuZC is set, the top bit of this 32-bit field is set, so the flag and fuZ7
                // share one value. This means fuZ7 must fit in the low 31 bits.
                writer.WriteInt32((int)(fuZ7 | 0x80000000));
            } else {
                writer.WriteInt32((int)fuZ7);
            }

            // KuZI is written for every Kind except 7 and 8, so readers must make the same check
            // to stay aligned.
            if (Kind == 7 ? false : !(Kind == 8)) {
                writer.WriteInt16((short)KuZI);
            }

            // The two 16-bit offsets come before the 32-bit base. Example: NuZj (1000,500) with
            // BasePoint (900,450) writes 100, 50, 900, 450. Differences outside the short range wrap
            // silently.
            if (record.IsCompact()) {
                writer.WriteInt16((short)(NuZj.X - BasePoint.X));
                writer.WriteInt16((short)(NuZj.Y - BasePoint.Y));
                writer.WriteInt32(BasePoint.X);
                writer.WriteInt32(BasePoint.Y);
            } else {
                writer.WriteInt32(NuZj.X);
                writer.WriteInt32(NuZj.Y);
            }

            // The box corners use the same base BasePoint as the point above, so the stream holds that
            // base only once.
            if (record.IsCompact()) {
                writer.WriteInt16((short)(Bounds.Left - BasePoint.X));
                writer.WriteInt16((short)(Bounds.Top - BasePoint.Y));
                writer.WriteInt16((short)(Bounds.Right - BasePoint.X));
                writer.WriteInt16((short)(Bounds.Bottom - BasePoint.Y));
            } else {
                writer.WriteInt32(Bounds.Left);
                writer.WriteInt32(Bounds.Top);
                writer.WriteInt32(Bounds.Right);
                writer.WriteInt32(Bounds.Bottom);
            }

            writer.WriteByte(luZi);
            // QuZH is written only when Kind is 13, 14, 46 or 47.
            if (!(!(Kind != 14 ? Kind == 13 : true) ? Kind == 47 : true) ? Kind == 46 : true) {
                writer.WriteByte(QuZH);
            }
        }
        public override DrawingRecord.MetaClass GetMetaClass() {
            return sAE.MetaClass.Instance;
        }
        public sAE() {
            dz.M7xdy9o0nyDgeRAAAy();
            gSk.t6mT();
        }
        public class MetaClass : BoundedDrawingRecord.MetaClass {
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
