using LorlaRel.NDK;

namespace LorlaRel.NDK
{
  /// <summary>
  /// Event used in a sql query to request statistical data.
  /// </summary>
  /// <param name="_field">
  ///   statistical field
  /// </param>
  /// <param name="_function">
  ///   statistical function
  /// </param>
  /// <returns>
  ///   value
  /// </returns>
  public delegate object DRAROVEL_SqlQueryStatFun( string _field, string _function ) ;

  /// <summary>
  /// Event used in a sql query to request field data.
  /// </summary>
  /// <param name="_uid">
  ///   uid of the shape
  /// </param>
  /// <param name="_field">
  ///   field name
  /// </param>
  /// <returns>
  ///   value
  /// </returns>
  public delegate object DRAROVEL_SqlQueryFieldFun( long _uid, string _field ) ;

  /// <summary>
  /// Event used in a sql query to request field data.
  /// </summary>
  /// <param name="_field">
  ///   field name
  /// </param>
  /// <param name="_cursor">
  ///   query cursor;
  ///   -1 if filter is attached to the layer,
  ///   0 or more if filter is attached to the shape.
  /// </param>
  /// <returns>
  ///   value; if negative zero, then field is not tied
  /// </returns>
  public delegate int DRAROVEL_SqlQueryBindFun( string _field, int _cursor ) ;

  /// <summary>
  /// Event used in a sql query to bind to field data.
  /// </summary>
  /// <param name="_shape">
  ///   shape; always null for a layer defined filter
  /// </param>
  /// <param name="_field">
  ///   field data;
  ///   0-NUMBER, 1-STRING, 2-FLOAT, 3-DATETIME
  /// </param>
  /// <param name="_cursor">
  ///   query cursor;
  ///   -1 if filter is attached to the layer,
  ///   0 or more if filter is attached to the shape.
  /// </param>
  /// <returns>
  ///   value
  /// </returns>
  public delegate object DRAROVEL_SqlQueryFieldBindFun( object _shape, int _field, int _cursor ) ;

}//namespace LorlaRel.NDK
