/*
 * Registers the OCI point-cloud layer with the global layer registry under a code, a display name
 * and its file extensions.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.VisualBasic;

using LorlaRel.NDK;
using System.Data.SqlClient;

namespace LorlaRel.NDK
{
	public class Unit_GisLayerSqlSdoPcOci 
	{
		/// <summary>
		/// Class rules initialization.
		/// </summary>
		public static void SelfRegisterLayer()
		{
			// Passes the metaclass singleton rather than a layer, whose @new builds a layer
			// already holding a DRAROVEL_DbOci database.
			__Global.RegisterLayer( "DK-TTKLS", "SQL Layer Connector", DRAROVEL_LayerSqlSdoPcOci.MetaClass.Instance, ".ttkls;.ttklayer", DRAROVEL_RegisteredLayerType.Vector, DRAROVEL_RegisteredFormatType.Server, 1, true ) ;
		}
	}
}
//=========================================== END OF FILE ======================
