/*
 * Builds the WinForms context's simple print preview. The static CreatePrintPreviewSimpleDialog
 * and the MetaClass override both end in DoCreatePrintPreviewSimpleDialog, which constructs
 * DRAROVEL_ControlPrintPreviewSimple from _parent and _self and returns it as the PVL preview
 * type.
 */
using System;

namespace Internal
{
    // The WinForms context's simple print preview dialog (moved here out of xALLCONTEXT.Dialogs.cs):
    // the PVL wrapper over the WinForms simple preview.
    internal partial class WinFormsContext
    {
        public static LorlaRel.NDK.PVL.DRAROVEL_PvlControlPrintPreviewSimple CreatePrintPreviewSimpleDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlControlPrintPreviewSimple _self)
        {
            // Uses the shared MetaClass.Instance as the class, so this static call matches the
            // override.
            return DoCreatePrintPreviewSimpleDialog(WinFormsContext.MetaClass.Instance, _parent, _self);
        }

        public static LorlaRel.NDK.PVL.DRAROVEL_PvlControlPrintPreviewSimple DoCreatePrintPreviewSimpleDialog(LorlaRel.NDK.PVL.DRAROVEL_PvlContextBase.MetaClass _class, object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlControlPrintPreviewSimple _self)
        {
            // _class is not read, so every caller gets the same kind of preview.
            LorlaRel.NDK.PVL.DRAROVEL_PvlControlPrintPreviewSimple result = new lorlarel.ndk.pvl.DRAROVEL_ControlPrintPreviewSimple(_parent, _self);
            return result;
        }

        public partial class MetaClass
        {
            public override LorlaRel.NDK.PVL.DRAROVEL_PvlControlPrintPreviewSimple CreatePrintPreviewSimpleDialog(object _parent, LorlaRel.NDK.PVL.DRAROVEL_PvlControlPrintPreviewSimple _self)
            {
                // Passes this metaclass on as _class.
                return WinFormsContext.DoCreatePrintPreviewSimpleDialog(this, _parent, _self);
            }
        }
    }
}
