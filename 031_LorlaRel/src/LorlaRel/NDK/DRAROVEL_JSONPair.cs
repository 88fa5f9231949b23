using System;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Key of a JSON node together with its value.
    /// </summary>
    public class DRAROVEL_JSONPair
    {
        public String Key;
        public DRAROVEL_JSONObject Val;
    }
}
