using System;
using System.Drawing;
using System.IO;

namespace Internal {
    /// <summary>
    /// Bounds of a drawing record: left, top, right, bottom.
    /// </summary>
    internal struct RecordBounds {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    /// <summary>
    /// Little-endian writer the drawing records write themselves through. Compact forms write
    /// 16-bit values, full forms 32-bit ones.
    /// </summary>
    internal class DrawingRecordWriter {
        private readonly BinaryWriter writer;
        public DrawingRecordWriter(Stream stream) {
            writer = new BinaryWriter(stream);
        }
        public void WriteInt32(int value) {
            writer.Write(value);
        }
        public void WriteInt16(short value) {
            writer.Write(value);
        }
        public void WriteByte(byte value) {
            writer.Write(value);
        }
        public void WritePoint(Point point, bool compact) {
            if (compact) {
                WriteInt16((short)point.X);
                WriteInt16((short)point.Y);
            } else {
                WriteInt32(point.X);
                WriteInt32(point.Y);
            }
        }
        public void WriteBounds(RecordBounds bounds, bool compact) {
            WritePoint(new Point(bounds.Left, bounds.Top), compact);
            WritePoint(new Point(bounds.Right, bounds.Bottom), compact);
        }
    }

    /// <summary>
    /// A drawing record that writes its own bytes; the meta class creates records by kind.
    /// </summary>
    internal abstract class DrawingRecord {
        public abstract void Write(DrawingRecordWriter writer);
        public abstract DrawingRecord.MetaClass GetMetaClass();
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
    internal abstract class BoundedDrawingRecord : DrawingRecord {
        public int Kind;
        public int zuZ3;
        public uint fuZ7;
        public RecordBounds Bounds;
        public void WriteKind(DrawingRecordWriter writer) {
            writer.WriteInt32(Kind);
        }
        public bool IsCompact() {
            return Bounds.Right - Bounds.Left <= short.MaxValue && Bounds.Bottom - Bounds.Top <= short.MaxValue;
        }
        public new abstract class MetaClass : DrawingRecord.MetaClass {
            protected internal MetaClass() {
            }
        }
    }
}
