/*
 * Declares a drawing record kind that carries no fields and writes nothing, plus a singleton
 * MetaClass that reports MAl as its type and creates new instances.
 */
using System;

namespace Internal {
    /// <summary>
    /// A record kind whose Write writes no bytes. Only its type identity matters when records are
    /// written.
    /// </summary>
    internal class MAl : DrawingRecord {
        public override void Write(DrawingRecordWriter writer) {
        }
        /// <summary>
        /// Returns the one shared MetaClass, created by the static constructor below.
        /// </summary>
        public override DrawingRecord.MetaClass GetMetaClass() {
            return MAl.MetaClass.Instance;
        }
        public MAl() {
            dz.M7xdy9o0nyDgeRAAAy();
            gSk.t6mT();
        }
        public class MetaClass : DrawingRecord.MetaClass {
            public static readonly MAl.MetaClass Instance;
            protected internal MetaClass() {
                dz.M7xdy9o0nyDgeRAAAy();
                gSk.t6mT();
            }
            static MetaClass() {
                dz.M7xdy9o0nyDgeRAAAy();
                gSk.t6mT();
                Instance = new MAl.MetaClass();
            }
            public override Type ActualType() {
                return typeof(MAl);
            }
            /// <summary>
            /// Creates a new MAl, so code that holds only the MetaClass can build a record.
            /// </summary>
            public override object @new() {
                return new MAl();
            }
        }
    }
}
