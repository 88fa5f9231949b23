/*
 * Registers MrSID support with the global layer registry by adding a key-list entry and binding
 * .sid files and several JPEG 2000 extensions to one layer metaclass as local pixel formats.
 */
using System.Drawing.Drawing2D ;
using System.Drawing.Imaging ;
using System.Windows.Forms ;
using LorlaRel.NDK;
using LorlaRel.RTL;
using LorlaRel.NDK.WinForms ;

namespace LorlaRel.NDK
{
	public class Unit_GisLayerMrSID
  {
    /// <summary>
    /// Registers one key and three layer entries, all mapped to DRAROVEL_LayerMrSID.
    /// </summary>
    public static void SelfRegisterLayer()
    {
      // The entry is filed under "MRSID" with "PASS" as its second argument.
      global::LorlaRel.NDK.__Global.GisKeyList().Add("MRSID", "PASS", "YOUR_MRSID_LICENSE_KEY");
      global::LorlaRel.NDK.__Global.RegisterLayer("DK-MRSID", "Lizardtech MrSID", (global::LorlaRel.NDK.DRAROVEL_Layer.MetaClass)(global::LorlaRel.NDK.DRAROVEL_LayerMrSID.MetaClass.Instance), ".sid", global::LorlaRel.NDK.DRAROVEL_RegisteredLayerType.Pixel, global::LorlaRel.NDK.DRAROVEL_RegisteredFormatType.Local, 1, true);
      // Both JPEG 2000 registrations share the "DK-J2K_MRSID" name; this .jp2 call passes an extra
      // numeric argument before the final flag.
      global::LorlaRel.NDK.__Global.RegisterLayer("DK-J2K_MRSID", "JPEG 2000 (via MRSID)", (global::LorlaRel.NDK.DRAROVEL_Layer.MetaClass)(global::LorlaRel.NDK.DRAROVEL_LayerMrSID.MetaClass.Instance), ".jp2", global::LorlaRel.NDK.DRAROVEL_RegisteredLayerType.Pixel, global::LorlaRel.NDK.DRAROVEL_RegisteredFormatType.Local, 1, 110, true);
      // Extensions are given as one semicolon-separated list, and the final flag is false here,
      // unlike the two calls above.
      global::LorlaRel.NDK.__Global.RegisterLayer("DK-J2K_MRSID", "JPEG 2000 (via MRSID)", (global::LorlaRel.NDK.DRAROVEL_Layer.MetaClass)(global::LorlaRel.NDK.DRAROVEL_LayerMrSID.MetaClass.Instance), ".j2k;.jpf;.jpx;.jpc;.j2c", global::LorlaRel.NDK.DRAROVEL_RegisteredLayerType.Pixel, global::LorlaRel.NDK.DRAROVEL_RegisteredFormatType.Local, 1, false);
    }
  }
}
