// Stand-in for DAO (Jet Data Access Objects COM interop): the engine is a device that cannot run here.
using System;

namespace DAO
{
	public enum WorkspaceTypeEnum { dbUseODBC = 1, dbUseJet = 2 }

	public enum DriverPromptEnum { dbDriverPrompt = 2, dbDriverNoPrompt = 1, dbDriverComplete = 0, dbDriverCompleteRequired = 3 }

	public enum DataTypeEnum { dbBoolean = 1, dbByte = 2, dbInteger = 3, dbLong = 4, dbSingle = 6, dbDouble = 7, dbText = 10, dbMemo = 12 }

	public interface _DBEngine
	{
		Workspace CreateWorkspace( string name, string userName, string password, object useType ) ;
	}

	/// <summary>The Jet engine: COM class not registered on this platform.</summary>
	public class DBEngineClass : _DBEngine
	{
		public DBEngineClass()
		{
			throw new NotSupportedException( "DAO.DBEngine: the Jet database engine is not available on this platform" ) ;
		}

		public Workspace CreateWorkspace( string name, string userName, string password, object useType )
		{
			throw new NotSupportedException( "DAO.DBEngine: the Jet database engine is not available on this platform" ) ;
		}
	}

	public interface Workspace
	{
		Database OpenDatabase( string name, object options, object readOnly, object connect ) ;
		void Close() ;
	}

	public interface Database
	{
		TableDefs TableDefs { get; }
		void Close() ;
	}

	public interface TableDefs
	{
		object this[ object item ] { get; }
	}

	public interface _TableDef
	{
		Fields Fields { get; }
	}

	public interface Fields
	{
		object this[ object item ] { get; }
	}

	public interface _Field
	{
		Properties Properties { get; }
		Property CreateProperty( object name, object type, object value, object ddl ) ;
	}

	public interface Properties
	{
		void Append( object obj ) ;
	}

	/// <summary>A user-defined property, made by _Field.CreateProperty and appended to Properties.</summary>
	public interface Property
	{
	}
}
