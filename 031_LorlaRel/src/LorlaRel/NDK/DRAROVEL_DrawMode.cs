namespace LorlaRel.NDK
{
    /// <summary>
    ///   Which part of the map a paint pass draws.
    /// </summary>
    public enum DRAROVEL_DrawMode
    {
        All,
        AllExcept3D,
        AllExceptTop,
        OnlySelectedAllExceptTop,
        Top,
        Flash
    }
}
