/*
 * Makes the WinForms renderer available by name. SelfRegisterRenderer passes the renderer's
 * MetaClass singleton to RegisterRenderer, and that MetaClass reports DRAROVEL_RendererWinForms as
 * its type and constructs new instances. In the code shown here, the renderer adds only its own
 * MetaClass to DRAROVEL_RendererGdiPlus.
 */
using System;
using LorlaRel.RTL;
namespace LorlaRel.NDK.WinForms {
    public class Unit_GisRendererWinForms
    {
        /// <summary>
        /// Registers this renderer under the name "DRAROVEL_RendererWinForms", so lookups by name must
        /// use exactly this string.
        /// </summary>
        public static void SelfRegisterRenderer()
        {
            // Reading Instance runs MetaClass's static constructor on first use, so the registered
            // object is that single shared instance.
            LorlaRel.NDK.__Global.RegisterRenderer("DRAROVEL_RendererWinForms", LorlaRel.NDK.WinForms.DRAROVEL_RendererWinForms.MetaClass.Instance);
        }

        public Unit_GisRendererWinForms()
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
        }
    }
    public class DRAROVEL_RendererWinForms : LorlaRel.NDK.GdiPlus.DRAROVEL_RendererGdiPlus
    {
        public DRAROVEL_RendererWinForms()
        {
            bool Internal_Init = false; 
            if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
        }

        public override LorlaRel.NDK.DRAROVEL_RendererAbstract.MetaClass GetMetaClass() { return LorlaRel.NDK.WinForms.DRAROVEL_RendererWinForms.MetaClass.Instance; }

        public class MetaClass : LorlaRel.NDK.GdiPlus.DRAROVEL_RendererGdiPlus.MetaClass
        {
            public static readonly new LorlaRel.NDK.WinForms.DRAROVEL_RendererWinForms.MetaClass Instance;
            protected internal MetaClass()
            {
                bool Internal_Init = false; 
                if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
            }
            static MetaClass()
            {
                bool Internal_Init = false; 
                if ( !Internal_Init ) { Internal_Init = true; Internal.gSk.t6mT(); };
                LorlaRel.NDK.WinForms.DRAROVEL_RendererWinForms.MetaClass.Instance = new LorlaRel.NDK.WinForms.DRAROVEL_RendererWinForms.MetaClass();
            }
            public override System.Type ActualType() { return typeof(LorlaRel.NDK.WinForms.DRAROVEL_RendererWinForms); }
            public new object @new() { return new  LorlaRel.NDK.WinForms.DRAROVEL_RendererWinForms(); }
        }

    } // DRAROVEL_RendererWinForms
}
