/*
 * Pairs this pixel-store layer with a file pixel store that links back to it, hands path
 * recognition to that store, and exposes a singleton metaclass for looking up and creating the
 * layer type.
 */
using System;

namespace LorlaRel.NDK
{
    public class DRAROVEL_LayerPixelStoreLibpq : DRAROVEL_LayerPixelStoreAbstract
    {
        public DRAROVEL_LayerPixelStoreLibpq() : base()
        {
            FStore = new DRAROVEL_FilePixelStoreLibpq() ;
            // The store keeps a back-reference to its owning layer.
            FStore.GIS_Layer = this;
        }

        public override bool PreRecognize(string _path, ref string _new_path)
        {
            // The check goes to the store and _new_path is left unchanged.
            return Store.Prerecognize(_path);
        }

        protected internal override void setUp()
        {
            // Runs before base.setUp(), so the enable call comes before the inherited setup steps.
            __Global.EnableEnterprise(this);

            base.setUp();
        }
        public override DRAROVEL_Layer.MetaClass GetMetaClass()
        {
            return DRAROVEL_LayerPixelStoreLibpq.MetaClass.Instance;
        }

        public class MetaClass : DRAROVEL_LayerPixelStoreAbstract.MetaClass
        {
            public static readonly MetaClass Instance = new DRAROVEL_LayerPixelStoreLibpq.MetaClass();

            protected internal MetaClass()
            {
            }

            public override Type   ActualType()
            {
                return typeof(DRAROVEL_LayerPixelStoreLibpq);
            }

            /// <summary>
            /// Each call builds a new layer with its own fresh store.
            /// </summary>
            public override Object @new()
            {
                return new DRAROVEL_LayerPixelStoreLibpq();
            }
        }
    }
}
#pragma warning restore 1591
