/*
 * Serializes one bounded drawing record: the kind, zuZ3, duZe, a fixed run of zero fields and
 * JuZT, then the JuZS/uuZW point and the Bounds box in one of two widths picked by IsCompact().
 * The nested MetaClass is a singleton that reports IAv as its type and builds new instances.
 */
using System;
using System.Drawing;

namespace Internal {
    /// <summary>
    /// Writes a record whose position and box are either 16-bit offsets from BasePoint or full 32-bit
    /// values.
    /// </summary>
    internal class IAv : BoundedDrawingRecord {
        public int duZe;
        public Point BasePoint;
        public byte JuZT;
        public int JuZS;
        public int uuZW;
        public override void Write(DrawingRecordWriter writer) {
            IAv record = this;
            record.WriteKind(writer);
            writer.WriteInt32(zuZ3);
            writer.WriteInt32(duZe);
            // Three 32-bit zeros and three zero bytes go out whatever the field values are, so
            // JuZT always sits at the same offset after duZe.
            writer.WriteInt32(0);
            writer.WriteInt32(0);
            writer.WriteInt32(0);
            writer.WriteByte(0);
            writer.WriteByte(0);
            writer.WriteByte(0);
            writer.WriteByte(JuZT);
            writer.WriteByte(0);
            // In compact form, the offsets of JuZS/uuZW precede the base BasePoint, and the box follows
            // as offsets from the same base. Example: JuZS 120 with BasePoint.X 100 writes 20.
            if (record.IsCompact()) {
                // The compact form takes 20 bytes here (two shorts, two ints, four shorts),
                // against 24 in the full form, and an offset outside the short range wraps.
                writer.WriteInt16((short)(JuZS - BasePoint.X));
                writer.WriteInt16((short)(uuZW - BasePoint.Y));
                writer.WriteInt32(BasePoint.X);
                writer.WriteInt32(BasePoint.Y);
                writer.WriteInt16((short)(Bounds.Left - BasePoint.X));
                writer.WriteInt16((short)(Bounds.Top - BasePoint.Y));
                writer.WriteInt16((short)(Bounds.Right - BasePoint.X));
                writer.WriteInt16((short)(Bounds.Bottom - BasePoint.Y));
            } else {
                // The full form writes no BasePoint, so BasePoint only affects the output when
                // IsCompact() is true.
                writer.WriteInt32(JuZS);
                writer.WriteInt32(uuZW);
                writer.WriteInt32(Bounds.Left);
                writer.WriteInt32(Bounds.Top);
                writer.WriteInt32(Bounds.Right);
                writer.WriteInt32(Bounds.Bottom);
            }
        }
        public override DrawingRecord.MetaClass GetMetaClass() {
            return IAv.MetaClass.Instance;
        }
        public IAv() {
            dz.M7xdy9o0nyDgeRAAAy();
            gSk.t6mT();
        }
        public class MetaClass : BoundedDrawingRecord.MetaClass {
            public static readonly IAv.MetaClass Instance;
            protected internal MetaClass() {
                dz.M7xdy9o0nyDgeRAAAy();
                gSk.t6mT();
            }
            /// <summary>
            /// Runs once, before Instance is first used, so every GetMetaClass call returns the
            /// same object.
            /// </summary>
            static MetaClass() {
                dz.M7xdy9o0nyDgeRAAAy();
                gSk.t6mT();
                Instance = new IAv.MetaClass();
            }
            public override Type ActualType() {
                return typeof(IAv);
            }
            /// <summary>
            /// Gives a fresh IAv through the parameterless constructor, with all fields at their
            /// defaults.
            /// </summary>
            public override object @new() {
                return new IAv();
            }
        }
    }
}
