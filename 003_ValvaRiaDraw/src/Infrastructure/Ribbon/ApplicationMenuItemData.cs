namespace ValvaRia.Draw.Infrastructure.Ribbon
{
    /// <summary>
    /// Data behind an entry of the ribbon's application menu (New, Open, Save...).
    /// </summary>
    public class ApplicationMenuItemData : ButtonData
    {
    }
}
