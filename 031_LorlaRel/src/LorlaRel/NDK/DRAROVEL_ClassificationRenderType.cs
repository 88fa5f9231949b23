namespace LorlaRel.NDK
{
    /// <summary>Which property of the style a vector classification changes class by class.</summary>
    public enum DRAROVEL_ClassificationRenderType
    {
        Size,
        Color,
        OutlineWidth,
        OutlineColor
    }
}
