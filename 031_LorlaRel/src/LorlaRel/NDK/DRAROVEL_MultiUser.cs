namespace LorlaRel.NDK
{
    /// <summary>
    ///   How layers of a viewer share their files: as the layer decides, or by one user only.
    /// </summary>
    public enum DRAROVEL_MultiUser
    {
        Default,
        SingleUser
    }
}
