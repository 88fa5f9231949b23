/*
 * Declares how a platform back end creates font objects, either from a name, size, style and
 * color, or by wrapping an existing native font passed in as a plain object.
 */
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  /// Abstract factory creating font subclass.
  /// </summary>
  public abstract class DRAROVEL_FontFactory
  {

    #region Abstracts

      /// <inheritdoc />
      public abstract DRAROVEL_Font DoCreate(
                string          _name,
                int             _size,
                DRAROVEL_FontStyle  _style,
                DRAROVEL_Color      _color
            );


      /// <inheritdoc />
      public abstract DRAROVEL_Font DoCreateFromFont(
                object          _font
            );

    #endregion // Abstracts

    #region Constructors

      /// <summary>
      /// Empty, since the abstract base keeps no state of its own.
      /// </summary>
      protected internal DRAROVEL_FontFactory(
        )
      {
      }
    #endregion // Constructors
  } // FontFactory
} //namespace
