namespace LorlaRel.NDK
{
    /// <summary>
    ///   Lock level of a shape or layer while it is being built. Points added under a lock of
    ///   Projection or higher are taken in the layer's own coordinate system; the extent is
    ///   recomputed when the lock is released.
    /// </summary>
    public enum DRAROVEL_Lock
    {
        None,
        Extent,
        Projection,
        Internal,
        Internal2
    }
}
