namespace Internal
{
  /// <summary>A paint run of a viewer window reports (_done: finished) on the UI thread.</summary>
  internal delegate void dlgDRAROVEL_ViewerWndNotify( object _sender, LorlaRel.NDK.DRAROVEL_ViewerWndHelperRun _hlp, bool _done ) ;
}
