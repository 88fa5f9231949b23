namespace LorlaRel.NDK
{
    /// <summary>
    /// Legend options; each a distinct bit, merged with OR (see DRAROVEL_ControlLegendOptionsHelper).
    /// </summary>
    [System.Flags]
    public enum DRAROVEL_ControlLegendOption
    {
        AllowMove = 1,
        AllowActive = 2,
        AllowExpand = 4,
        AllowParams = 8,
        AllowSelect = 16,
        ShowHiddenLayers = 32,
        ShowLayerFullPath = 64,
        ShowSubLayers = 128,
        AllowParamsVisible = 256
    }
}
