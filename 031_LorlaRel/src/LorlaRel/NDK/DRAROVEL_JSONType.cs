namespace LorlaRel.NDK
{
    /// <summary>
    /// Kind of a JSON node.
    /// </summary>
    public enum DRAROVEL_JSONType
    {
        Null,
        Boolean,
        Int,
        Double,
        String,
        Object,
        Array,
        Empty,
        /// <summary>Name the layer readers use for a real number node (same as Double).</summary>
        Real = Double
    }
}
