//===========================================================================
//
//                                 LorlaRel NDK
//                            Ancillary Windows Utils
//
//===========================================================================


#pragma warning disable 1591

using System.IO.Compression;
using System.Resources;
using System.Windows.Forms;

using Microsoft.Win32;
using System.Security.Principal;

using LorlaRel.NDK;
using LorlaRel.RTL;
using LorlaRel.RTL.XML;
using Microsoft.Win32.SafeHandles;



namespace LorlaRel.RTL
{
}

namespace LorlaRel.NDK
{
  public partial class DRAROVEL_Viewer : DRAROVEL_Viewer_Abstract
  {
    /// <summary>The engine of the viewer control _parent.</summary>
    public DRAROVEL_Viewer( IGIS_ViewerParent _parent ) : base( _parent )
    {
    }

    /// <summary>Number of WaitForNotBusyThread runs in progress on this viewer (a run starts only when none is).</summary>
    internal int waitForNotBusyRuns ;
  }
}
#pragma warning restore 1591
