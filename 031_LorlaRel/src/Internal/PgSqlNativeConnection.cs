/*
 * Wraps one native PostgreSQL connection handle and works through the __Global routines. Open
 * takes the library path from Params, stores and checks the handle, then reads the server's
 * integer_datetimes setting. execCommand sends SQL text and turns any failed result into an
 * EGIS_Exception through checkResult. Close and doDestroy release the handle, which is IntPtr.Zero
 * whenever no connection is held.
 */
using System;
using System.Text;
using LorlaRel.NDK;

namespace Internal
{

  /// <summary>
  /// PostgreSQL connection through libpq.
  /// </summary>
  internal class PgSqlNativeConnection : LorlaRel.NDK.DRAROVEL_AnyConnection
  {
    /// <summary>
    /// Result status codes that checkResult accepts as success; any other status raises an
    /// exception.
    /// </summary>
    private const int PGRES_EMPTY_QUERY = 0;
    private const int PGRES_COMMAND_OK = 1;
    private const int PGRES_TUPLES_OK = 2;

    /// <summary>
    /// Diagnostic field codes passed to L9V so the error text gains the SQL state and the statement
    /// position.
    /// </summary>
    private const int PG_DIAG_SQLSTATE = 67;
    private const int PG_DIAG_STATEMENT_POSITION = 80;

    private IntPtr hConnection;
    /// <summary>
    /// Set by Open, and true only when the setting's text is exactly "on".
    /// </summary>
    private bool bIntegerDateTimes;

    internal void checkConnection( IntPtr oConn, string sMessage )
    {
      // The handle is stored before the check, so it stays set when the exception is thrown and
      // Close can still act on it.
      hConnection = oConn;

      // A zero from V9H counts as success; any other value builds an error.
      if (__Global.V9H(hConnection) == 0)
        return;

      // Uses the caller's message instead when the returned text is empty.
      string sCode = __Global.u9t(__Global.n9p(hConnection));
      if (LorlaRel.RTL.__Global.IsStringEmpty(sCode))
        sCode = sMessage;

      throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_SERVER_ERROR), sCode, 0);
    }

    internal void checkResult( IntPtr oConn, string sMessage )
    {
      int eResult = __Global.i94(oConn);

      if (
        eResult == PGRES_EMPTY_QUERY ||
        eResult == PGRES_COMMAND_OK ||
        eResult == PGRES_TUPLES_OK
      )
        return;

      IntPtr oRes = __Global.r9g(oConn);
      string sCode = __Global.u9t(oRes);
      if (LorlaRel.RTL.__Global.IsStringEmpty(sCode))
        sCode = sMessage;

      oRes = __Global.L9V(oConn, PG_DIAG_SQLSTATE);
      // The state and position are appended as extra lines. A missing or non-numeric position
      // prints as -1 because of the StrToIntDef default.
      sCode += "\r\n(State) " + __Global.u9t(oRes);

      oRes = __Global.L9V(oConn, PG_DIAG_STATEMENT_POSITION);
      sCode += "\r\n(Position)" + LorlaRel.RTL.__Global.IntToStr(LorlaRel.RTL.__Global.StrToIntDef(__Global.u9t(oRes), -1));

      throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_SERVER_ERROR), sCode, 0);
    }

    internal void setClientEncoding()
    {
      string sEncoding = "UTF8";
      // Runs as an ordinary command, so a rejection surfaces as EGIS_Exception from checkResult.
      execCommand(LorlaRel.RTL.__Global.Format("SET client_encoding='%s'", new object[] { sEncoding }));
    }

    internal void execCommand( string sCmd )
    {
      int bLen = 0;
      IntPtr oRes = IntPtr.Zero;
      // l96 returns an unmanaged string pointer that is released with t9L. The finally block frees
      // it and the result even when checkResult throws.
      IntPtr strSql = __Global.l96(sCmd, ref bLen);
      try
      {
        oRes = __Global.M9x(hConnection, strSql);
        checkResult(oRes, "Failed to exec command");
      }
      finally
      {
        __Global.t6f(oRes);
        __Global.t9L(ref strSql);
      }
    }

    internal string decodeUtf8( string sCmd )
    {
      // Reads the string's bytes through BytesOf and decodes them as UTF-8.
      return System.Text.Encoding.UTF8.GetString(LorlaRel.RTL.__Global.BytesOf(sCmd));
    }

    protected internal override void doDestroy()
    {
      // Close runs first so the native handle is released before base cleanup.
      Close();
      hConnection = IntPtr.Zero;
      base.doDestroy();
    }

    public PgSqlNativeConnection()
    {
      hConnection = IntPtr.Zero;
    }

    /// <inheritdoc/>
    public override void Open()
    {
      IntPtr param;
      int bLen = 0;

      // The library path comes from the LIBPQ parameter; the Layer parameter appears only in the
      // failure message.
      IntPtr pgLib = __Global.l96(Params.get_Values("LIBPQ"), ref bLen);
      try
      {
        checkConnection(__Global.P9f(pgLib), LorlaRel.RTL.__Global.Format("failed to open layer '%s'", new object[] { Params.get_Values("Layer") }));

        param = __Global.l96("integer_datetimes", ref bLen);
        try
        {
          bIntegerDateTimes = __Global.u9t(__Global.P9C(hConnection, param)) == "on";
        }
        finally
        {
          __Global.t9L(ref param);
        }
      }
      finally
      {
        __Global.t9L(ref pgLib);
      }
    }

    /// <inheritdoc/>
    public override void Close()
    {
      if (hConnection != IntPtr.Zero)
      {
        // Zeroing the field after release means a second Close or doDestroy skips the release
        // call.
        __Global.O9y(hConnection);
        hConnection = IntPtr.Zero;
      }
    }

    public IntPtr GetConnection()
    {
      return hConnection;
    }

    public bool HasIntegerDateTimes()
    {
      return bIntegerDateTimes;
    }

    /// <inheritdoc/>
    public override DRAROVEL_AnyConnection.MetaClass GetMetaClass()
    {
      return MetaClass.Instance;
    }

    #region MetaClass

    /// <summary>
    /// Meta class handling for PgSqlNativeConnection.
    /// </summary>
    public new class MetaClass : DRAROVEL_AnyConnection.MetaClass
    {
      /// <summary>
      /// One shared instance, created by the static constructor and returned by GetMetaClass.
      /// </summary>
      public static readonly MetaClass Instance;
      static MetaClass()
      {
        Instance = new MetaClass();
      }
      /// <inheritdoc/>
      protected internal MetaClass()
        : base()
      { }

      /// <inheritdoc/>
      public override Type ActualType(){ return typeof(PgSqlNativeConnection); }

      /// <inheritdoc/>
      public override object @new()
      {
        return new PgSqlNativeConnection();
      }
    }
    #endregion
  }
}
