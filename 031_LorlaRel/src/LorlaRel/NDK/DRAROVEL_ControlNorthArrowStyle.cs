namespace LorlaRel.NDK
{
    /// <summary>
    /// Used to selection of northarrow style (the WinForms controls and print layouts; the WPF
    /// control keeps its own in LorlaRel.NDK.WPF).
    /// </summary>
    public enum DRAROVEL_ControlNorthArrowStyle
    {
        Arrow1 = 0,
        Arrow2 = 1,
        Needle1 = 2,
        Needle2 = 3,
        Needle3 = 4,
        Rose1 = 5,
        Rose2 = 6,
        Rose3 = 7,
        Disk1 = 8,
        Disk2 = 9,
        Disk3 = 10,
        Triangle1 = 11,
    }
}
