/*
 * Read-only settings contract that exposes a single integer, Port.
 */
namespace Valvaria.Merger.App.Settings
{
    public interface IMQSettings
    {
        int Port { get; }
    }
}
