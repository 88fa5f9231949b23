using System;
using System.Collections.Generic;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;
using __Global = LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Base class for all functions.
  /// </summary>
  internal abstract class FormulaFunction : DRAROVEL_Object
  {
    #region Protected

    /// <summary>
    ///   Function Symbol (in source code); uppercase.
    /// </summary>
    protected internal string FSymbol;

    /// <summary>
    ///   Indicates if function gets params as single values.
    /// </summary>
    protected internal bool FSingleValues;

    /// <summary>
    ///   Destroy instance.
    /// </summary>
    protected internal override void doDestroy()
    {
      base.doDestroy();
    }

    #endregion Protected

    /// <summary>
    ///   Create instance.
    /// </summary>
    public FormulaFunction()
      : base()
    {
      // Derived functions that want single values set this after base() has run.
      FSingleValues = false;
    }

    #region Abstract

    /// <summary>
    ///   Fulfilled by function's body.
    /// </summary>
    /// <param name="stack">
    ///   Input parameters on stack (for dynamic length).
    /// </param>
    /// <returns>
    ///   Function result.
    /// </returns>
    public abstract float Execute( FormulaValueStack stack );

    #endregion Abstract

    #region Public

    /// <summary>
    ///   Function Symbol (in source code); uppercase.
    /// </summary>
    public string Symbol
    {
      get { return FSymbol; }
    }

    /// <summary>
    ///   Indicates if function gets params as single values.
    /// </summary>
    public bool SingleValues()
    {
      return FSingleValues;
    }

    #endregion Public
  }

  /// <summary>
  ///   Lists all function names.
  /// </summary>
  internal class FormulaFunctionList : DRAROVEL_Object
  {
    /// <summary>
    ///   List with names.
    /// </summary>
    private TList<FormulaFunction> FItems;

    /// <summary>
    ///   Used by "for ... indexing".
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    internal FormulaFunction getItem( int i )
    {
      FormulaFunction result = FItems[ i ];
      return result;
    }

    /// <summary>
    ///   Create object.
    /// </summary>
    public FormulaFunctionList()
      : base()
    {
      FItems = new TList<FormulaFunction>();
    }

    #region public

    /// <summary>
    ///   Destroy object.
    /// </summary>
    protected internal override void doDestroy()
    {
      // FreeObject takes an object reference, so the field goes through a local and back to leave
      // it in its freed state.
      object items = FItems;
      __Global.FreeObject( ref items );
      FItems = (TList<FormulaFunction>)items;
      base.doDestroy();
    }

    /// <summary>
    ///   Add a new function to the store.
    /// </summary>
    /// <param name="function"></param>
    public void Add( FormulaFunction function )
    {
      int i;
      int last;

      {
        i = 0;
        // On an empty list last is -1, the loop body never runs and the function is added.
        last = FItems.Count - 1;
        if( i <= last )
          do
          {
            // Symbols are compared case-insensitively, so a second function whose symbol differs
            // only in case is also dropped.
            if( CompareText( function.Symbol, FItems[ i ].Symbol ) == 0 )
              return;
          }
          while( i++ != last );
      }

      // Reached only when no existing symbol matches; the first function registered for a symbol
      // stays in effect.
      FItems.Add( function );
    }

    /// <summary>
    ///   Get index of the function of given Symbol.
    /// </summary>
    /// <param name="Symbol"> uppercase </param>
    /// <returns>
    ///   Index position.
    /// </returns>
    public int IndexOf( string Symbol )
    {
      int Result = -1;
      int i;
      int last;

      {
        i = 0;
        // With an empty list the loop is skipped and -1 is returned.
        last = FItems.Count - 1;
        if( i <= last )
          do
          {
            // Case-insensitive, so "sin" finds the function registered as "SIN".
            if( CompareText( Symbol,
                             FItems[ i ].Symbol ) == 0 )
            {
              Result = i;
              // Stops at the first match; Add keeps symbols unique, so there is at most one.
              break;
            }
          }
          while( i++ != last );
      }
      return Result;
    }
    #endregion

    /// <summary>
    ///   Used by "for ... indexing".
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.IndexerName("Items")]
    public FormulaFunction this[int index]
    {
      get
      {
        var self          = this;
        // Same bounds rules as getItem, which indexes the list directly.
        return self.getItem( index );
      }
    }
  }
}
