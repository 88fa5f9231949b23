using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Error raised by the library: a message, the subject it concerns (file, parameter or
  ///   routine) and a code telling the place or kind of the failure.
  /// </summary>
  public class EGIS_Exception : Exception
  {
    public EGIS_Exception( string _message ) : base( _message )
    {
    }

    public EGIS_Exception( string _message, string _subject, int _code )
      : base( string.IsNullOrEmpty( _subject ) ? _message : _message + " (" + _subject + ")" )
    {
      Subject = _subject ;
      Code    = _code ;
    }

    public string Subject { get ; }

    public int Code { get ; }
  }
}
