namespace LorlaRel.NDK
{
    /// <summary>
    ///   Progress of JSON parsing: position reached of the whole text; set _abort to stop.
    /// </summary>
    public delegate void DRAROVEL_JSONProgressEvent( object _sender, long _pos, long _end, ref bool _abort ) ;
}
