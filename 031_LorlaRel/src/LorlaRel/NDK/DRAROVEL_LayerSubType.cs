namespace LorlaRel.NDK
{
    /// <summary>
    ///   Capabilities of a layer, combined as a set.
    /// </summary>
    [System.Flags]
    public enum DRAROVEL_LayerSubType
    {
        None = 0,
        Persistent = 1,
        Exportable = 2,
        Importable = 4,
        Image = 8,
        Group = 16,
        WFS = 32
    }
}
