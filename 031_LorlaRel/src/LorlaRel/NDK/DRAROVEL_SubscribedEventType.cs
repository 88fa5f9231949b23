namespace LorlaRel.NDK
{
  /// <summary>
  ///   What a viewer tells the controls that follow it (IGIS_Subscribe.SubscribedEvent): the
  ///   codes of NotifySubscribers.
  /// </summary>
  public enum DRAROVEL_SubscribedEventType
  {
    /// <summary>The map was updated (new extent or layers); the context is the viewer.</summary>
    OBJECT_CHANGED = 1,
    /// <summary>The viewer goes away.</summary>
    DETACHING = 2,
    CHANGE_DETACH = 3,
    CHANGE_PAINT = 4,
    /// <summary>A scaled or partial picture was painted; the context is the canvas.</summary>
    REPAINT = 6,
    /// <summary>The full map was painted; the context is the canvas.</summary>
    PAINT = 7,
    BEFORE_PAINT_TRANSPARENT_CONTROLS = 8,
    AFTER_PAINT_TRANSPARENT_CONTROLS = 9
  }
}
