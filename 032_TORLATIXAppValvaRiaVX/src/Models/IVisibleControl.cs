/*
 * Exposes a single read-only Visible flag.
 */
namespace TORLATIX.App.ValvaRia.VX.Models
{
    public interface IVisibleControl
    {
        bool Visible { get; }
    }
}
