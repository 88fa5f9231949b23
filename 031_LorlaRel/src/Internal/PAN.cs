using System;

namespace Internal {
    /// <summary>
    /// A record kind whose Pkei writes no bytes. Only its type identity matters when records are
    /// written.
    /// </summary>
    internal class PAN : lAp {
        public override void Pkei(hAC writer) {
        }
        public override lAp.MetaClass GetMetaClass() {
            return PAN.MetaClass.Instance;
        }
        public PAN() {
            dz.M7xdy9o0nyDgeRAAAy();
            gSk.t6mT();
        }
        /// <summary>
        /// The single shared Instance creates PAN objects and reports their type, for code that
        /// works from the meta class.
        /// </summary>
        public class MetaClass : lAp.MetaClass {
            public static readonly PAN.MetaClass Instance;
            protected internal MetaClass() {
                dz.M7xdy9o0nyDgeRAAAy();
                gSk.t6mT();
            }
            static MetaClass() {
                dz.M7xdy9o0nyDgeRAAAy();
                gSk.t6mT();
                Instance = new PAN.MetaClass();
            }
            public override Type ActualType() {
                return typeof(PAN);
            }
            public override object @new() {
                return new PAN();
            }
        }
    }
}
