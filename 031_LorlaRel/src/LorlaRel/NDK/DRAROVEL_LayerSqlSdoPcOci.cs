using System;
using LorlaRel.NDK;

using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace LorlaRel.NDK
{
	/// <summary>
	/// <para>
	/// Layer class for the SDO point cloud access via OCI. 
	/// </para>
	/// </summary>
	public class DRAROVEL_LayerSqlSdoPcOci : global::LorlaRel.NDK.DRAROVEL_LayerSqlSdoPcAbstract
	{
		#region Class MetaClass

		/// <summary>
		/// Metaclass constructor.
		/// </summary>
		public new class MetaClass : DRAROVEL_LayerSqlSdoPcAbstract.MetaClass 
		{
			/// <summary>
			/// Singleton.
			/// </summary>
			public static readonly DRAROVEL_LayerSqlSdoPcOci.MetaClass Instance ;

		
			/// <summary>
			/// Runs once before first use of the metaclass, so the registration call always
			/// receives a created instance.
			/// </summary>
			static MetaClass()
			{
				Instance = new MetaClass() ;
			}

			/// <summary>
			/// <para>
			/// Constructor.
			/// </para>
			/// <para>
			/// For internal use only.
			/// </para>
			/// </summary>
		    protected internal MetaClass()
				:
				base()
			{
			}

			/// <summary> 
			/// <inheritdoc/>
			/// </summary>
			public override System.Type ActualType()
			{
				// Must name this concrete class and not the abstract base, or lookups by type
				// resolve to the wrong layer.
				return typeof( DRAROVEL_LayerSqlSdoPcOci ) ;
			}

			/// <summary>
			/// <inheritdoc/>
			/// </summary>
			public override object @new()
			{
				// Factory used when a registered layer file is opened; it creates a layer already
				// bound to the OCI connector.
				return new DRAROVEL_LayerSqlSdoPcOci() ;
			}

		}

		#endregion Class MetaClass

		/// <summary>
		/// <para>
		/// Constructor for the SQL layer
		/// </para>
		/// </summary>
		public DRAROVEL_LayerSqlSdoPcOci()
			: base()
		{
			// Binds this layer to the Oracle native client; the abstract base supplies the point
			// cloud logic.
			oGisDb = new DRAROVEL_DbOci() ;
		}

		#region public

		/// <summary>
		/// <inheritdoc/>
		/// </summary>
		override public DRAROVEL_Layer.MetaClass GetMetaClass()
		{
			return DRAROVEL_LayerSqlSdoPcOci.MetaClass.Instance;
		}

		#endregion public
	}
}

//--------------------------- END OF FILE ----------------------------------
