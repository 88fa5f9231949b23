using System;

namespace LorlaRel.NDK
{
    /// <summary>
    /// State of a walk over the pairs of a JSON object (JSONObjectFindFirst/Next/Close).
    /// </summary>
    public struct DRAROVEL_JSONIter
    {
        internal DRAROVEL_JSONIterator Iter;
        public String key;
        public DRAROVEL_JSONObject val;
    }
}
