using System;
using System.Collections.Generic;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Base of the vector layers kept in a SQL database: the database connection (oGisDb), the
  ///   connection parameters read from the layer's settings (a .ttkls file, or the settings text
  ///   itself given as path), the table of the layer and the cursors the layer reads through.
  ///   Each family gives how it connects, how it writes a shape and how it changes its tables.
  /// </summary>
  public abstract class DRAROVEL_LayerVectorSqlAbstract : DRAROVEL_LayerVector
  {
    /// <summary>Database connection of the layer; each layer class creates its driver.</summary>
    protected internal DRAROVEL_DbAbstract oGisDb ;

    /// <summary>Settings of the connection (Storage, Layer, Dialect and the driver's keys).</summary>
    protected internal TStringList FSQLParameters = new TStringList() ;

    /// <summary>Index of the uid column name chosen by sqlQueryNameGEOUID; -1 until resolved.</summary>
    protected internal int fixGEOUID = -1 ;

    /// <summary>Table the layer works on.</summary>
    protected internal string FCurrTable = "" ;

    /// <summary>Storage layout named by the settings, upper case.</summary>
    protected internal string storageName = "" ;

    /// <summary>Cursors handed out by cursorOpen and not closed yet.</summary>
    internal readonly List<bool> FCursorsInUse = new List<bool>() ;

    /// <summary>Table (SQL name) of the layer.</summary>
    public string Table { get { return fget_Table() ; } }

    protected internal virtual string fget_Table()
    {
      return FCurrTable ;
    }

    /// <summary>
    ///   Reads the settings of the layer path into FSQLParameters: the layer section of an ini
    ///   settings file, or of the settings text itself for an embedded path.
    /// </summary>
    protected internal virtual void initializeConnect( bool _prepare )
    {
      bool embedded = __Global.IsEmbeddedSQLPath( Path ) ;
      FSQLParameters.Clear() ;
      DRAROVEL_Config cfg = DRAROVEL_ConfigFactory.CreateConfig( this, embedded ? "" : Path ) ;
      try {
        if ( embedded ) {
          TStringList lines = new TStringList() ;
          foreach ( string line in Path.Split( new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None ) )
            lines.Add( line ) ;
          cfg.SetStrings( lines ) ;
        }
        cfg.FIni.ReadSectionValues( cfg.Section, FSQLParameters ) ;
      }
      finally {
        object o = cfg ;
        LorlaRel.RTL.__Global.FreeObject( ref o ) ;
      }
      if ( FSQLParameters.Count == 0 )
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), Path, 0 ) ;
    }

    /// <summary>Connects to the database the settings name.</summary>
    protected internal abstract void macroConnect() ;

    /// <summary>Lets go of the database connection.</summary>
    protected internal virtual void macroDisconnect()
    {
      oGisDb.sqlQueryClose( 0 ) ;
      oGisDb.sqlQueryClose( 1 ) ;
      oGisDb.sqlTableClose( 0 ) ;
      oGisDb.sqlTableClose( 1 ) ;
      oGisDb.sqlDisconnect() ;
    }

    /// <summary>Starts writing: the writes up to macroUpdateEnd make one transaction.</summary>
    protected internal virtual void macroUpdateStart()
    {
      oGisDb.sqlTransactGlobalUpdateStart() ;
    }

    /// <summary>Ends writing: closes the write commands and commits.</summary>
    protected internal virtual void macroUpdateEnd()
    {
      oGisDb.sqlTableClose( 0 ) ;
      oGisDb.sqlTableClose( 1 ) ;
      oGisDb.sqlTransactGlobalUpdateCommit() ;
    }

    /// <summary>Brings the table in line with the fields of _layer.</summary>
    protected internal abstract void macroTableAlter( DRAROVEL_LayerVector _layer ) ;

    /// <summary>Writes _shp (a new or changed shape) to the database.</summary>
    protected internal abstract void macroShapeUpdate( DRAROVEL_Shape _shp, bool _import ) ;

    /// <summary>
    ///   Hands out a cursor: the lowest one not in use. Cursors 0 and 1 are the layer's own.
    /// </summary>
    protected internal virtual int cursorOpen()
    {
      int i = FCursorsInUse.IndexOf( false ) ;
      if ( i < 0 ) {
        i = FCursorsInUse.Count ;
        FCursorsInUse.Add( true ) ;
      }
      else
        FCursorsInUse[i] = true ;
      return i ;
    }

    /// <summary>Gives cursor _cursor back.</summary>
    protected internal virtual void cursorClose( int _cursor )
    {
      if ( _cursor < FCursorsInUse.Count )
        FCursorsInUse[_cursor] = false ;
    }

    /// <summary>
    ///   The shape _uid as cursor _cursor sees it.
    /// </summary>
    public virtual DRAROVEL_Shape GetShape( long _uid, int _cursor )
    {
      return GetShape( _uid ) ;
    }

    protected internal override void doDestroy()
    {
      if ( oGisDb != null && FIsOpened )
        macroDisconnect() ;
      base.doDestroy() ;
    }

    public new abstract class MetaClass : DRAROVEL_LayerVector.MetaClass
    {
      protected internal MetaClass()
      {
      }
    }
  }
}
