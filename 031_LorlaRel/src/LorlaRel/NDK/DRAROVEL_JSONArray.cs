using System.Collections.Generic;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Elements of a JSON array node.
    /// </summary>
    public class DRAROVEL_JSONArray : List<DRAROVEL_JSONObject>
    {
    }
}
