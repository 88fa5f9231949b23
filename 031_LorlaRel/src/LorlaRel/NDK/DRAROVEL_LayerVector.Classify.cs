using System.Collections.Generic;

namespace LorlaRel.NDK
{
    public partial class DRAROVEL_LayerVector
    {
        /// <summary>
        ///   Computed (virtual) fields; numbered from 100000 on by FindField. This layer holds
        ///   none.
        /// </summary>
        public List<DRAROVEL_FieldInfo> FieldsVirtual { get; } = new List<DRAROVEL_FieldInfo>();

        /// <summary>Shapes of the layer within _extent matching _scope.</summary>
        public DRAROVEL_LayerVectorEnumeratorFactory Loop( DRAROVEL_Extent _extent, string _scope )
        {
            return Loop( _extent, _scope, null, "" );
        }
    }
}
