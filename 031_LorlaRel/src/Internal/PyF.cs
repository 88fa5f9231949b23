namespace Internal
{
    /// <summary>
    /// A function of a native resource (NativeResourceHolder.FirstFunction, SecondFunction), called
    /// with the holder's Context; it answers a status code.
    /// </summary>
    internal delegate int PyF( System.IntPtr _context ) ;
}
