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
        Real,
        Empty
    }
}
