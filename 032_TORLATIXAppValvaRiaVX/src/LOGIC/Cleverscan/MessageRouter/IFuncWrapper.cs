/*
 * Wraps a handler so a router can invoke it with a message and context.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.MessageRouter
{
    internal interface IFuncWrapper<TMessageBase>
    {
        void Invoke(TMessageBase message, CleverScanContext context);
    }
}
