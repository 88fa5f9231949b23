/*
 * Declares the creation operations a platform back end supplies to build bitmap storage from a
 * size, a native bitmap, a file, a stream or a resource, plus queries for the native pixel format
 * and line order. DRAROVEL_Bitmap calls these through its global helper, passing itself as the
 * parent of the storage it gets back.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  /// Abstract factory creating bitmap subclass.
  /// </summary>
  public abstract class DRAROVEL_BitmapFactory {

	#region Abstracts

		/// <inheritdoc />
		public abstract DRAROVEL_BitmapAbstract DoCreate(
			DRAROVEL_Bitmap _parent,
			int         _width,
			int         _height
			);


		/// <inheritdoc />
		public abstract DRAROVEL_BitmapAbstract DoCreateFromBitmap(
			DRAROVEL_Bitmap _parent,
			object      _bmp
			);


		/// <inheritdoc />
		public abstract DRAROVEL_BitmapAbstract DoCreateFromFile(
			DRAROVEL_Bitmap _parent,
			string      _path
			);


		/// <inheritdoc />
		public abstract DRAROVEL_BitmapAbstract DoCreateFromStream(
			DRAROVEL_Bitmap _parent,
			object      _stream
			);


		/// <inheritdoc />
		public abstract DRAROVEL_BitmapAbstract DoCreateFromResource(
			DRAROVEL_Bitmap  _parent,
			IntPtr       _ref,
			string       _name
			);


		/// <inheritdoc />
		public abstract DRAROVEL_BitmapFormat NativeFormat(
			);

		/// <inheritdoc />
		public abstract DRAROVEL_BitmapLinesOrder NativeLineOrder(
			);
	#endregion // Abstracts

	#region Constructors
		/// <summary>
		/// The base holds no state, so the constructor does nothing and concrete subclasses do all
		/// the work.
		/// </summary>
		protected internal DRAROVEL_BitmapFactory(
			)
		{

		}
	#endregion // Constructors
  } // BitmapFactory
} //namespace
