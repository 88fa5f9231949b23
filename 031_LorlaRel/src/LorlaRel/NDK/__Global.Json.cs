using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   JSON helpers: lookup of object members and walks over the pairs of an object node.
  /// </summary>
  public static partial class __Global
  {
    /// <summary>
    ///   Kind of the node; a missing node counts as Null.
    /// </summary>
    public static DRAROVEL_JSONType JSONObjectGetType( DRAROVEL_JSONObject _obj )
    {
      return _obj == null ? DRAROVEL_JSONType.Null : _obj.DataType ;
    }

    /// <summary>
    ///   Member of an object node by key, or null (also for a missing or non-object node).
    /// </summary>
    public static DRAROVEL_JSONObject JSONObjectFind( String _key, DRAROVEL_JSONObject _obj )
    {
      var iter = new DRAROVEL_JSONIter() ;
      try {
        return JSONObjectFindFirst( _key, _obj, ref iter ) ? iter.val : null ;
      }
      finally {
        JSONObjectFindClose( ref iter ) ;
      }
    }

    /// <summary>
    ///   Member of an object node by key together with the key; Val is null when not found.
    /// </summary>
    public static DRAROVEL_JSONPair JSONObjectFindPair( String _key, DRAROVEL_JSONObject _obj )
    {
      var pair = new DRAROVEL_JSONPair() ;
      pair.Key = _key ;
      pair.Val = JSONObjectFind( _key, _obj ) ;
      return pair ;
    }

    /// <summary>
    ///   Starts a walk over the pairs of an object node; false when there is none.
    /// </summary>
    public static bool JSONObjectFindFirst( DRAROVEL_JSONObject _obj, ref DRAROVEL_JSONIter _iter )
    {
      _iter.Iter = null ;
      if ( ( _obj == null ) || !_obj.IsObject() ) return false ;
      _iter.Iter = new DRAROVEL_JSONIterator( _obj.AsObject ) ;
      _iter.Iter.First() ;
      return readIter( ref _iter ) ;
    }

    /// <summary>
    ///   Positions the walk on the member with the key; false when the object has no such member.
    /// </summary>
    public static bool JSONObjectFindFirst( String _key, DRAROVEL_JSONObject _obj, ref DRAROVEL_JSONIter _iter )
    {
      _iter.Iter = null ;
      if ( ( _obj == null ) || !_obj.IsObject() ) return false ;
      _iter.Iter = new DRAROVEL_JSONIterator( _obj.AsObject ) ;
      _iter.Iter.Search( _key ) ;
      return readIter( ref _iter ) && ( _iter.key == _key ) ;
    }

    /// <summary>
    ///   Moves the walk to the next pair; false at the end.
    /// </summary>
    public static bool JSONObjectFindNext( ref DRAROVEL_JSONIter _iter )
    {
      if ( _iter.Iter == null ) return false ;
      _iter.Iter.Next() ;
      return readIter( ref _iter ) ;
    }

    /// <summary>
    ///   Ends a walk.
    /// </summary>
    public static void JSONObjectFindClose( ref DRAROVEL_JSONIter _iter )
    {
      _iter.Iter = null ;
      _iter.key = null ;
      _iter.val = null ;
    }

    private static bool readIter( ref DRAROVEL_JSONIter _iter )
    {
      DRAROVEL_JSONItem item = _iter.Iter.GetIter() ;
      _iter.key = item?.Name ;
      // A JSON null is handed on as null, as for a missing value.
      _iter.val = JSONObjectGetType( item?.Value ) == DRAROVEL_JSONType.Null ? null : item.Value ;
      return item != null ;
    }
  }
}
