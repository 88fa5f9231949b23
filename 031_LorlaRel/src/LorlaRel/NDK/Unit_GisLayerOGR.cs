using LorlaRel.NDK;
#nullable enable
namespace LorlaRel.NDK
{
	using System.Dynamic ;
	using System.Windows.Forms ;
	using System.IO.Compression ;
	
	/// <summary>
    /// Unit for UnitLayerOGR public procedures.
    /// </summary>
    public class Unit_GisLayerOGR
    {
        /// <summary>
        /// Register layer type.
        /// </summary>
#region SelfRegisterLayer
        public static void SelfRegisterLayer()
        {
            // Registers the format as read-only with priority 5 and subpriority 201; the extension
            // list starts with ".*" so any file can be offered to this reader.
            __Global.RegisterLayer(
                "OGR",                             // format name
                "OGR Wrapper for vector formats",  // format description
                DRAROVEL_LayerOGR.MetaClass.Instance,        // format class 
                ".*;.ttkls;.ttklayer",             // supported format extensions
                DRAROVEL_RegisteredLayerType.Vector, // registered layer type
                DRAROVEL_RegisteredFormatType.Local, // registered format type
                5,                                 // creation priority
                201,                               // creation subpriority
                false                              // support for saving
                );
        }
#endregion

        /// <summary>
        /// Constructing the unit runs both startup routines, module first and then runtime, before
        /// anything else in it is used.
        /// </summary>
        public Unit_GisLayerOGR( )
        {
            ModuleStartup.Initialize();
            Internal.RuntimeStartup.Initialize();
        }
    }
}
