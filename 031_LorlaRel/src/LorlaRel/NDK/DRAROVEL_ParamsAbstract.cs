using System.Collections.Generic;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Base of all parameter objects: the params it holds (FList), a serial counting its
	///   changes, and its reading from and writing to a configuration.
	/// </summary>
	public abstract class DRAROVEL_ParamsAbstract : LorlaRel.RTL.TPersistent
	{
		internal List<DRAROVEL_ParamsAbstract> FList ;

		internal int FSerial ;

		/// <summary>
		///   Number of changes since the last reset; 0 when unchanged.
		/// </summary>
		public int Serial
		{
			get { return FSerial ; }
		}

		/// <summary>
		///   Marks the parameters as changed.
		/// </summary>
		public virtual void Touch( )
		{
			FSerial++ ;
		}

		/// <summary>
		///   Reads the parameters from the current section of _cfg.
		/// </summary>
		public abstract void LoadFromConfig( DRAROVEL_ConfigAbstract _cfg ) ;

		/// <summary>
		///   Writes the parameters into the current section of _cfg.
		/// </summary>
		public abstract void SaveToConfig( DRAROVEL_ConfigAbstract _cfg ) ;

		public abstract DRAROVEL_ParamsAbstract.MetaClass GetMetaClass() ;

		public abstract class MetaClass
		{
			public abstract System.Type ActualType() ;

			public abstract object @new() ;
		}
	}

	/// <summary>
	///   Parameter value taken from a field of the shape instead of a fixed value: field name,
	///   factor applied to the field's value, and whether the value scales with the map.
	/// </summary>
	public class DRAROVEL_ParamsField : DRAROVEL_ObjectDisposable
	{
		public string Field = "" ;

		public double Factor = 1 ;

		public bool Scalable ;
	}
}
