/*
 * Provides a drawing record type with no data of its own. Its Write adds nothing to the stream,
 * and its singleton MetaClass reports yAf and constructs new ones.
 */
using System;

namespace Internal {
    /// <summary>
    /// A record kind whose Write writes no bytes. Only its type identity matters when records are
    /// written.
    /// </summary>
    internal class yAf : DrawingRecord {
        public override void Write(DrawingRecordWriter writer) {
        }
        public override DrawingRecord.MetaClass GetMetaClass() {
            return yAf.MetaClass.Instance;
        }
        public yAf() {
            dz.M7xdy9o0nyDgeRAAAy();
            gSk.t6mT();
        }
        public class MetaClass : DrawingRecord.MetaClass {
            public static readonly yAf.MetaClass Instance;
            protected internal MetaClass() {
                dz.M7xdy9o0nyDgeRAAAy();
                gSk.t6mT();
            }
            /// <summary>
            /// Assigns Instance once, on first access to the class, so GetMetaClass always yields
            /// one shared object.
            /// </summary>
            static MetaClass() {
                dz.M7xdy9o0nyDgeRAAAy();
                gSk.t6mT();
                Instance = new yAf.MetaClass();
            }
            public override Type ActualType() {
                return typeof(yAf);
            }
            /// <summary>
            /// Returns a new, field-less yAf on each call.
            /// </summary>
            public override object @new() {
                return new yAf();
            }
        }
    }
}
