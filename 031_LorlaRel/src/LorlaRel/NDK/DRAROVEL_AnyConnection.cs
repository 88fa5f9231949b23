using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Base of the native database connections (client libraries called directly): the
	///   connection parameters (name=value lines) and the opening and closing each one provides.
	/// </summary>
	public abstract class DRAROVEL_AnyConnection : DRAROVEL_ObjectDisposable
	{
		internal TStringList FParams = new TStringList();

		/// <summary>
		///   Connection parameters as name=value lines.
		/// </summary>
		public TStringList Params
		{
			get { return FParams; }
		}

		/// <summary>
		///   Connects with Params; raises EGIS_Exception when the server refuses.
		/// </summary>
		public abstract void Open();

		/// <summary>
		///   Disconnects; closing a closed connection does nothing.
		/// </summary>
		public abstract void Close();

		public abstract DRAROVEL_AnyConnection.MetaClass GetMetaClass();

		public abstract class MetaClass
		{
			public abstract System.Type ActualType();

			public abstract object @new();
		}
	}
}
