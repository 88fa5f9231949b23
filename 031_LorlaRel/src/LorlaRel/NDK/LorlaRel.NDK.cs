using System;
using LorlaRel.NDK;
namespace LorlaRel.NDK
{
public class Unit_GisLayerPixelStoreAdo
{
	public static void SelfRegisterLayer()
	{
		// All three layer classes register under the same identifier, name and extensions, so
		// which one handles a given file depends on the registration order and logic in
		// __Global.RegisterLayer.
		__Global.RegisterLayer("DK-TTKPS", "LorlaRel PixelStore", DRAROVEL_LayerPixelStoreAdo.MetaClass.Instance, ".ttkps;.ttklayer", DRAROVEL_RegisteredLayerType.Pixel, DRAROVEL_RegisteredFormatType.Server, 7, true);
	}
}
/// <summary>
/// Layer displaying pixels stored in PixelStore archive or connection.
/// </summary>
public class DRAROVEL_LayerPixelStoreAdo
 : DRAROVEL_LayerPixelStoreAbstract
{
	/// <summary>
	/// Setter for SharedConnection. FStore is cast to DRAROVEL_FilePixelStoreAdo, which always holds
	/// because the constructor assigns that type. The cast fails if FStore is replaced with another
	/// store.
	/// </summary>
	protected internal void fset_SharedConnection(
	   ADODB._Connection _obj
	)
	{
		( (DRAROVEL_FilePixelStoreAdo)(FStore) ).
SharedConnection = _obj;
	}

	protected internal ADODB._Connection fget_SharedConnection(
	)
	{
		ADODB._Connection result = ((DRAROVEL_FilePixelStoreAdo)(FStore)).
			SharedConnection;
		return result;
	}

	/// <summary>
	/// Default constructor.
	/// </summary>
	public DRAROVEL_LayerPixelStoreAdo(
	)
	{
		// The store gets a back reference to its owning layer right after it is created. Members
		// that read FStore, such as SharedConnection, rely on it being set here.
		FStore = new DRAROVEL_FilePixelStoreAdo(); FStore.GIS_Layer = this;
	}

	/// <inheritdoc/>
	[System.Diagnostics.CodeAnalysis.SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
	public override bool PreRecognize(
		 string _path,
		ref string _new_path
	)
	{
		 // Recognition is left entirely to the store. _new_path is never assigned, so the caller's
		 // value passes through unchanged.
		 bool result = this.Store.Prerecognize(_path);
		return result;
	}

	/// <summary>
	/// Shared connection.
	/// </summary>
	public ADODB._Connection SharedConnection
	{
		get {return fget_SharedConnection(); }
		// Assigning a connection lets several layers share one classic database connection through
		// their stores instead of each opening its own.
		set {fset_SharedConnection(value);}
	}

	/// <inheritdoc/>
	public override DRAROVEL_Layer.MetaClass GetMetaClass()
	{
		// This returns the ADO metaclass rather than the base one, so code that creates layers
		// through the metaclass builds this type.
		return DRAROVEL_LayerPixelStoreAdo.MetaClass.Instance;
	}
	/// <summary>
	/// Metaclass
	/// </summary>
	public new  class MetaClass
	 : DRAROVEL_LayerPixelStoreAbstract.MetaClass
	{

		/// <summary>
		/// Singleton. Single instance of the given type.
		/// </summary>
		public static readonly new DRAROVEL_LayerPixelStoreAdo.MetaClass Instance = 
			new DRAROVEL_LayerPixelStoreAdo.MetaClass();

		/// <summary>
		/// The constructor is not public, which keeps Instance as the only metaclass handed out.
		/// </summary>
		protected internal MetaClass(
		)
		{
		}

		/// <inheritdoc/>
		public override System.Type ActualType()
		{
			return typeof(DRAROVEL_LayerPixelStoreAdo);
		}

		/// <inheritdoc/>
		public override object @new()
		{
			// Each call creates a new layer with its own new store.
			return new DRAROVEL_LayerPixelStoreAdo();
		}

	}

}
public class Unit_GisLayerPixelStoreAdoNet
{
	public static void SelfRegisterLayer()
	{
		__Global.RegisterLayer("DK-TTKPS", "LorlaRel PixelStore", DRAROVEL_LayerPixelStoreAdoNet.MetaClass.Instance, ".ttkps;.ttklayer", DRAROVEL_RegisteredLayerType.Pixel, DRAROVEL_RegisteredFormatType.Server, 7, true);
	}
}
/// <summary>
/// Layer displaying pixels stored in PixelStore archive or connection.
/// </summary>
public class DRAROVEL_LayerPixelStoreAdoNet
 : DRAROVEL_LayerPixelStoreAbstract
{
	/// <summary>
	/// Default constructor.
	/// </summary>
	public DRAROVEL_LayerPixelStoreAdoNet(
	)
	{
		// The .NET data provider store is created and linked back to this layer. This class has no
		// shared connection.
		FStore = new DRAROVEL_FilePixelStoreAdoNet(); FStore.GIS_Layer = this;
	}

	/// <inheritdoc/>
	[System.Diagnostics.CodeAnalysis.SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
	public override bool PreRecognize(
		 string _path,
		ref string _new_path
	)
	{
		 bool result = this.Store.Prerecognize(_path);
		return result;
	}

	/// <inheritdoc/>
	public override DRAROVEL_Layer.MetaClass GetMetaClass()
	{
		return DRAROVEL_LayerPixelStoreAdoNet.MetaClass.Instance;
	}
	/// <summary>
	/// Metaclass
	/// </summary>
	public new  class MetaClass
	 : DRAROVEL_LayerPixelStoreAbstract.MetaClass
	{

		/// <summary>
		/// Singleton. Single instance of the given type.
		/// </summary>
		public static readonly new DRAROVEL_LayerPixelStoreAdoNet.MetaClass Instance = 
			new DRAROVEL_LayerPixelStoreAdoNet.MetaClass();

		protected internal MetaClass(
		)
		{
		}

		/// <inheritdoc/>
		public override System.Type ActualType()
		{
			return typeof(DRAROVEL_LayerPixelStoreAdoNet);
		}

		/// <inheritdoc/>
		public override object @new()
		{
			return new DRAROVEL_LayerPixelStoreAdoNet();
		}

	}

}
public class Unit_GisLayerPixelStoreSqlite
{
	public static void SelfRegisterLayer()
	{
		__Global.RegisterLayer("DK-TTKPS", "LorlaRel PixelStore", DRAROVEL_LayerPixelStoreSqlite.MetaClass.Instance, ".ttkps;.ttklayer", DRAROVEL_RegisteredLayerType.Pixel, DRAROVEL_RegisteredFormatType.Server, 7, true);
	}
}
/// <summary>
/// Layer displaying pixels stored in PixelStore archive or connection.
/// </summary>
public class DRAROVEL_LayerPixelStoreSqlite
 : DRAROVEL_LayerPixelStoreAbstract
{
	/// <summary>
	/// Default constructor.
	/// </summary>
	public DRAROVEL_LayerPixelStoreSqlite(
	)
	{
		// The embedded database store is created and linked back to this layer. This class has no
		// shared connection.
		FStore = new DRAROVEL_FilePixelStoreSqlite(); FStore.GIS_Layer = this;
	}

	/// <inheritdoc/>
	[System.Diagnostics.CodeAnalysis.SuppressMessage( "Style", "IDE0060:Remove unused parameter", Justification = "<Pending>" )]
	public override bool PreRecognize(
		 string _path,
		ref string _new_path
	)
	{
		 bool result = this.Store.Prerecognize(_path);
		return result;
	}

	/// <inheritdoc/>
	public override DRAROVEL_Layer.MetaClass GetMetaClass()
	{
		return DRAROVEL_LayerPixelStoreSqlite.MetaClass.Instance;
	}
	/// <summary>
	/// Metaclass
	/// </summary>
	public new  class MetaClass
	 : DRAROVEL_LayerPixelStoreAbstract.MetaClass
	{

		/// <summary>
		/// Singleton. Single instance of the given type.
		/// </summary>
		public static readonly new DRAROVEL_LayerPixelStoreSqlite.MetaClass Instance = 
			new DRAROVEL_LayerPixelStoreSqlite.MetaClass();

		protected internal MetaClass(
		)
		{
		}

		/// <inheritdoc/>
		public override System.Type ActualType()
		{
			return typeof(DRAROVEL_LayerPixelStoreSqlite);
		}

		/// <inheritdoc/>
		public override object @new()
		{
			return new DRAROVEL_LayerPixelStoreSqlite();
		}

	}

}
}
