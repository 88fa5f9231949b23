namespace LorlaRel.NDK
{
    /// <summary>
    ///   List of 3D points.
    /// </summary>
    public class DRAROVEL_Point3DList : System.Collections.Generic.List<DRAROVEL_Point3D>
    {
    }
}
