using System;
using System.Collections.Generic;
using System.Threading;

namespace LorlaRel.NDK {
	/// <summary>
	///   Thread safe list of coordinate system catalogue entries, searchable by EPSG code and WKT.
	/// </summary>
	public abstract class DRAROVEL_CSAbstractList : DRAROVEL_Object
	{
		private readonly List<DRAROVEL_CSAbstract>           FItems = new List<DRAROVEL_CSAbstract>() ;
		private readonly Dictionary<int,DRAROVEL_CSAbstract> FByEPSG = new Dictionary<int,DRAROVEL_CSAbstract>() ;
		private readonly object                              FLock = new object() ;

		/// <summary>
		///   Create the list and fill it.
		/// </summary>
		protected DRAROVEL_CSAbstractList()
		{
			Init() ;
		}

		/// <inheritdoc/>
		protected internal override void doDestroy()
		{
			Clear() ;
			base.doDestroy() ;
		}

		/// <summary>
		///   Fill the list with its predefined entries.
		/// </summary>
		public abstract void Init() ;

		/// <summary>
		///   Enter the list lock (reentrant).
		/// </summary>
		public void LockThread()
		{
			Monitor.Enter( FLock ) ;
		}

		/// <summary>
		///   Leave the list lock.
		/// </summary>
		public void UnlockThread()
		{
			Monitor.Exit( FLock ) ;
		}

		/// <summary>
		///   Number of entries.
		/// </summary>
		public int Count()
		{
			LockThread() ;
			try {
				return FItems.Count ;
			}
			finally {
				UnlockThread() ;
			}
		}

		/// <summary>
		///   Entry at the index.
		/// </summary>
		public DRAROVEL_CSAbstract this[ int _idx ]
		{
			get {
				LockThread() ;
				try {
					return FItems[ _idx ] ;
				}
				finally {
					UnlockThread() ;
				}
			}
		}

		/// <summary>
		///   Remove all entries.
		/// </summary>
		public void Clear()
		{
			LockThread() ;
			try {
				FItems.Clear() ;
				FByEPSG.Clear() ;
			}
			finally {
				UnlockThread() ;
			}
		}

		/// <summary>
		///   Add an entry; a later entry with the same EPSG code replaces the earlier one in lookups.
		/// </summary>
		protected void Add( DRAROVEL_CSAbstract _obj )
		{
			LockThread() ;
			try {
				FItems.Add( _obj ) ;
				FByEPSG[ _obj.EPSG ] = _obj ;
			}
			finally {
				UnlockThread() ;
			}
		}

		/// <summary>
		///   Entry of the EPSG code of _obj; when the list has none, a copy of _obj is added and returned.
		/// </summary>
		protected DRAROVEL_CSAbstract Fix( DRAROVEL_CSAbstract _obj )
		{
			LockThread() ;
			try {
				DRAROVEL_CSAbstract result = ByEPSG( _obj.EPSG ) ;
				if( result == null ) {
					result = _obj.CreateCopy() ;
					Add( result ) ;
				}
				return result ;
			}
			finally {
				UnlockThread() ;
			}
		}

		/// <summary>
		///   Entry of the EPSG code, or null.
		/// </summary>
		protected DRAROVEL_CSAbstract ByEPSG( int _epsg )
		{
			LockThread() ;
			try {
				DRAROVEL_CSAbstract result ;
				return FByEPSG.TryGetValue( _epsg, out result ) ? result : null ;
			}
			finally {
				UnlockThread() ;
			}
		}

		/// <summary>
		///   First entry whose WKT matches (case insensitive), or null.
		/// </summary>
		protected DRAROVEL_CSAbstract ByWKT( String _wkt )
		{
			LockThread() ;
			try {
				foreach( DRAROVEL_CSAbstract obj in FItems )
					if( String.Equals( obj.WKT, _wkt, StringComparison.OrdinalIgnoreCase ) )
						return obj ;
				return null ;
			}
			finally {
				UnlockThread() ;
			}
		}
	}
}
