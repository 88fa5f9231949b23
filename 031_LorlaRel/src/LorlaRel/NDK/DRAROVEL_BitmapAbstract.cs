using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  /// Abstract bitmap object.
  /// </summary>
  public abstract class DRAROVEL_BitmapAbstract : DRAROVEL_ObjectDisposable {

	#region PrivateValues
		/// <summary>
		/// Owning DRAROVEL_Bitmap wrapper, so the concrete storage can reach back to its parent.
		/// </summary>
		public DRAROVEL_Bitmap             Master ;
		internal   bool premultiplied;
	#endregion // PrivateValues

	#region Virtuals

		protected internal abstract int fget_Width(
		 );
		protected internal abstract int fget_Height(
		 );
		protected internal abstract object fget_NativeBitmap(
		 );
		protected internal abstract void fset_NativeBitmap(
			object _value
		 );

		/// <inheritdoc />
		public abstract void ToFile(
			  string _path
			);


		/// <inheritdoc />
		public abstract void ToStream(
			  object _stream
			);


		/// <inheritdoc />
		public abstract void ToStream(
			  object _stream,
			DRAROVEL_PixelFormat _format,
			DRAROVEL_PixelSubFormat _subformat,
			int _compression
			);


		/// <inheritdoc />
		public abstract void MakeTransparent(
		);


		/// <inheritdoc />
		public abstract void LockPixels(
			ref int[]             _pixels,
			bool                  _writable,
			DRAROVEL_BitmapFormat     _format,
			DRAROVEL_BitmapLinesOrder _order
			);


		/// <inheritdoc />
		public abstract void UnlockPixels(
		);


		/// <inheritdoc />
		public abstract void DrawShape(
			object         _shape,
			bool           _outline,
			ref   double   _scale,
			ref   System.Drawing.Point  _offset
		);

		/// <inheritdoc />
		public abstract void DrawShape(
			object         _shape,
			int            _ppi,
			bool           _outline,
			ref   double   _scale,
			ref   System.Drawing.Point  _offset
		);

		/// <inheritdoc />
		public abstract void DrawShape(
			object         _shape,
			int            _ppi,
			bool           _outline,
			DRAROVEL_Color     _areacolor,
			DRAROVEL_Color     _linecolor,
			ref   double   _scale,
			ref   System.Drawing.Point  _offset
		);


		/// <inheritdoc />
		public abstract void DrawSymbol(
			 string _name
			);

		/// <inheritdoc />
		public abstract void DrawSymbol(
			 string _name,
			 int    _ppi
		   );

		/// <inheritdoc />
		public abstract void DrawSymbol(
			 string     _name,
			 int        _ppi,
			 DRAROVEL_Color _areacolor,
			 DRAROVEL_Color _linecolor
		   );

		/// <inheritdoc />
		public abstract void DrawGlyph(
		   object   _symbo,
		   int      _ppi,
		   DRAROVEL_Color _color,
		   bool     _enabled
		 );

		/// <summary>
		/// Create a viewer for this bitmap, use it for drawing on this bitmap
		/// User must release object after returning it from bitmap
		/// </summary>
		public abstract LorlaRel.RTL.IInterface CreateViewer();
	#endregion //Virtuals
		/// <summary>
		/// Base class stubs. Concrete bitmap types provide the real creation.
		/// </summary>
		public static DRAROVEL_BitmapAbstract FromBitmap(
			 object     _bmp
		   )
		{
			throw new Exception( "abstract method" );
		}

		public static DRAROVEL_BitmapAbstract FromFile(
			 string     _path
		   )
		{
			throw new Exception( "abstract method" );
		}

		public static DRAROVEL_BitmapAbstract FromStream(
			 object     _stream
		   )
		{
			throw new Exception( "abstract method" );
		}
	#region Properties

		/// <inheritdoc />
		public object NativeBitmap
		 {get{ return fget_NativeBitmap();}
		   set{ fset_NativeBitmap( value );}}

		/// <inheritdoc />
		public int Width
		  {
                get { return fget_Width(); }
		}

		/// <inheritdoc />
		public int Height
		  {
                get { return fget_Height(); }
		}

		/// <inheritdoc />
		public bool Premultiplied
		  {
                get{ return premultiplied; }
                set{ premultiplied = value; }
		}
	#endregion //Properties


	#region Metaclass
		/// <summary>
		/// Returns the class marker. Subclasses override it to report their own type.
		/// </summary>
		public virtual   MetaClass  GetMetaClass( ) { return MetaClass.Instance; }

		/// <summary>
		/// Concrete class marker with static properties and methods to reflect
		/// CS class capabilities. It allows to create concrete object
		/// regardless on object's real type.
		/// </summary>
		public class MetaClass
		{
			protected internal MetaClass(
			)
			{
			}

			/// <summary>
			/// Reference to singleton instance refering this metaclass.
			/// </summary>
			public static readonly MetaClass Instance = new MetaClass();
			public virtual  Type ActualType()
			{
				return typeof(DRAROVEL_BitmapAbstract);
			}

			/// <summary>
			/// Cast operator.
			/// </summary>
			public static implicit operator Type(MetaClass aInst)
			{
				return aInst.ActualType();
			}

			public virtual DRAROVEL_BitmapAbstract FromBitmap(
			 object     _bmp
		   )
		{
			throw new Exception ( "abstract method" );
		}

			public virtual DRAROVEL_BitmapAbstract FromFile(
			 string     _path
		   )
		{
			throw new Exception ( "abstract method" );
		}

			public virtual DRAROVEL_BitmapAbstract FromStream(
			 object     _stream
		   )
		{
			throw new Exception ( "abstract method" );
		}

			// Create a new instance of a class.
			protected internal  object @new(
			)
		{
			throw new Exception ( "abstract method" );
		}
		}
	#endregion //Metaclass

		/// <summary>
		/// The base versions return null and do not dispatch through aCurrent.
		/// </summary>
		public static DRAROVEL_BitmapAbstract MetaFromBitmap( MetaClass aCurrent,  object _bmp
		)
		{
		 DRAROVEL_BitmapAbstract __result = default(DRAROVEL_BitmapAbstract);
		return __result;
		} // FromBitmap

		public static DRAROVEL_BitmapAbstract MetaFromFile( MetaClass aCurrent,  string _path
		)
		{
		 DRAROVEL_BitmapAbstract __result = default(DRAROVEL_BitmapAbstract);
		return __result;
		} // FromFile

		public static DRAROVEL_BitmapAbstract MetaFromStream( MetaClass aCurrent,  object _stream
		)
		{
		 DRAROVEL_BitmapAbstract __result = default(DRAROVEL_BitmapAbstract);
		return __result;
		} // FromStream

		/// <summary>
		/// Only subclasses and this assembly may construct it.
		/// </summary>
		protected internal DRAROVEL_BitmapAbstract(
		)
			: base()
		{
		} // DRAROVEL_BitmapAbstract
  } // BitmapAbstract 
}//~namespace
