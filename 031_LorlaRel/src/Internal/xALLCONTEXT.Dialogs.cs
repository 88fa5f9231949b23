/*
 * Builds the WinForms context's line-symbol editor. The static CreateLineSymbologyDialog and the
 * MetaClass override both route to DoCreateLineSymbologyDialog, which constructs the editor from
 * _parent and _self.
 */
using System;

namespace Internal
{
    // The WinForms context's line-symbol editor dialog (moved here out of xALLCONTEXT.cs): built with
    // the PVL wrapper over its WinForms form.
    internal partial class WinFormsContext
    {
        public static LorlaRel.NDK.PVL.DRAROVEL_PvlLineSymbolEditor CreateLineSymbologyDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlLineSymbolEditor _self)
        {
            // The shared MetaClass.Instance stands in for a calling metaclass, so this static call
            // gives the same result as the override.
            return DoCreateLineSymbologyDialog(WinFormsContext.MetaClass.Instance, _parent, _self);
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlLineSymbolEditor DoCreateLineSymbologyDialog(LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass _class, object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlLineSymbolEditor _self)
        {
            // _class is not read, so every caller gets the same kind of editor.
            LorlaRel.NDK.PVL.DRAROVEL_PvlLineSymbolEditor result = new lorlarel.ndk.pvl.DRAROVEL_LineSymbolEditor(_parent, _self);
            return result;
        }

        public partial class MetaClass
        {
            public override LorlaRel.NDK.PVL.DRAROVEL_PvlLineSymbolEditor CreateLineSymbologyDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlLineSymbolEditor _self)
            {
                // Hands itself on as _class.
                return WinFormsContext.DoCreateLineSymbologyDialog(this, _parent, _self);
            }

        }
    }
}
