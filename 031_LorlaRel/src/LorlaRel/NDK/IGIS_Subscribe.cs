namespace LorlaRel.NDK
{
    /// <summary>
    ///   A control that follows a viewer (scale bar, north arrow): the viewer calls it on its
    ///   events (NotifySubscribers).
    /// </summary>
    public interface IGIS_Subscribe
    {
        void SubscribedEvent( object _sender, int _event, object _context );
    }
}
