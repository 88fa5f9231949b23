namespace LorlaRel.NDK
{
    /// <summary>
    ///   What a viewer finds (Locate) and a renderer draws: any shape.
    /// </summary>
    public abstract class DRAROVEL_ShapeAbstract
    {
    }
}
