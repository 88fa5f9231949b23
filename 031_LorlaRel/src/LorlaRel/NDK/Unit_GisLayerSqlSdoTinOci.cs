using LorlaRel.NDK;


namespace LorlaRel.NDK
{
    /// <summary>
    ///   Registration class.
    /// </summary>
	public class Unit_GisLayerSqlSdoTinOci
	{/// <summary>
	    ///   Register a new layer in LorlaRel Engine. 
	    /// </summary> 
	    public static void SelfRegisterLayer()
        {
            // Registers the layer under a fixed code with the two file extensions it opens. The
            // metaclass instance it passes is the factory the engine uses for new layer objects.
            __Global.RegisterLayer( // do not translate
                "DK-TTKLS",
                "SQL Layer Connector",
                DRAROVEL_LayerSqlSdoTinOci.MetaClass.Instance,
                ".ttkls;.ttklayer",
                DRAROVEL_RegisteredLayerType.Vector,
                DRAROVEL_RegisteredFormatType.Server,
                1,
                true
            );
        }
	}
}
