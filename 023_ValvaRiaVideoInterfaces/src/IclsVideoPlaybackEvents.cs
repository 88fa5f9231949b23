/*
 * Declares the dispatch interface through which a COM client receives playback events: a state
 * change, and an Idle call that carries a position.
 */
namespace ValvaRia.VideoInterfaces
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("6EC2AF13-4445-4c29-B200-D9425BA982B0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IclsVideoPlaybackEvents
    {
        [DispId(1)]
        void StateChange(enmVPGraphState newState);

        [DispId(2)]
        void Idle(double position);
    }
}
