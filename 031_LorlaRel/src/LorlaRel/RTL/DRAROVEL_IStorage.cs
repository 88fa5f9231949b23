//===========================================================================
//
//                                 LorlaRel NDK
//                       DRAROVEL_IStorage implementation
//
//===========================================================================

#pragma warning disable 1591

using System;
using System.Resources;
using System.Runtime.InteropServices;


using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.RTL
{
  /// <summary>
  ///   TVariantRelationship values.
  /// </summary>
  public enum TVariantRelationship {
    /// <summary>
    /// No member has an explicit value, so the values follow declaration order: vrEqual=0,
    /// vrLessThan=1, vrGreaterThan=2, vrNotEqual=3. Inserting a member shifts every later value.
    /// </summary>
    vrEqual,
    vrLessThan,
    vrGreaterThan,
    vrNotEqual
  }

  // COM interface for storage
  [ComImportAttribute()]
  [GuidAttribute("0000000B-0000-0000-C000-000000000046")]
  [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IStorage {
    /// <summary>
    /// PreserveSig makes each method return its COM HRESULT as the int result instead of throwing,
    /// so callers must test it; negative values mean failure. Because the interface derives from
    /// IUnknown, slots map to the COM vtable by declaration order, and the methods must keep this
    /// order.
    /// </summary>
    [PreserveSig]
    int CreateStream(
      [MarshalAs(UnmanagedType.BStr)] String pwcsName,
      Int32 grfMode,
      Int32 reserved1,
      Int32 reserved2,
      [Out] out System.Runtime.InteropServices.ComTypes.IStream stm
    );

    /// <summary>
    /// grfMode is typed as STGM here, while CreateStream and CreateStorage take a plain Int32.
    /// Their callers cast STGM values to int.
    /// </summary>
    [PreserveSig]
    int OpenStream(
      [MarshalAs(UnmanagedType.BStr)] String pwcsName,
      IntPtr reserved1,
      STGM grfMode,
      Int32 reserved2,
      [Out] out System.Runtime.InteropServices.ComTypes.IStream stm
    );

    [PreserveSig]
    int CreateStorage(
      [MarshalAs(UnmanagedType.BStr)] String pwcsName,
      Int32 grfMode,
      Int32 dwStgFmt,
      Int32 reserved2,
      [Out] out IStorage stg
     );

    /// <summary>
    /// snbExclude is a raw IntPtr, so no marshaling is applied to it.
    /// </summary>
    [PreserveSig]
    int OpenStorage(
      [MarshalAs(UnmanagedType.BStr)] String pwcsName,
      [MarshalAs(UnmanagedType.Interface)] IStorage stgPriority,
      STGM grfMode,
      IntPtr snbExclude,
      Int32 reserved,
      [Out] out IStorage stg
      );

    /// <summary>
    /// LPStruct marshals the Guid as a pointer to a GUID, which is what the COM signature expects.
    /// </summary>
    [PreserveSig]
    int CopyTo(
      Int32 ciidExclude,
      [MarshalAs(UnmanagedType.LPStruct)] Guid rgiidExclude,
      IntPtr snbExclude,
      [MarshalAs(UnmanagedType.Interface)] IStorage stgDest
      );

    [PreserveSig]
    int MoveElementTo(
      [MarshalAs(UnmanagedType.BStr)] String pwcsName,
      [MarshalAs(UnmanagedType.Interface)] IStorage stgDest,
      [MarshalAs(UnmanagedType.BStr)] String pwcsNewName,
      Int32 grfFlags
      );

    /// <summary>
    /// Under STGM_TRANSACTED, changes reach the parent only when Commit is called; Revert discards
    /// them.
    /// </summary>
    [PreserveSig]
    int Commit(Int32 grfCommitFlags);

    [PreserveSig]
    int Revert();

    /// <summary>
    /// Returns an IEnumSTATSTG, declared below, that walks the child elements of this storage.
    /// </summary>
    [PreserveSig]
    int EnumElements(
      Int32 reserved1,
      IntPtr reserved2,
      Int32 reserved3,
      [Out] [MarshalAs(UnmanagedType.Interface)] out IEnumSTATSTG enm
      );

    [PreserveSig]
    int DestroyElement(
      [MarshalAs(UnmanagedType.BStr)] String pwcsName
      );

    [PreserveSig]
    int RenameElement(
      [MarshalAs(UnmanagedType.BStr)] String pwcsOldName,
      [MarshalAs(UnmanagedType.BStr)] String pwcsNewName
      );

    /// <summary>
    /// The three FILETIME values are passed by reference but marked In, so only the callee reads
    /// them.
    /// </summary>
    [PreserveSig]
    int SetElementTimes(
      [MarshalAs(UnmanagedType.BStr)] string pwcsName,
      [In] ref System.Runtime.InteropServices.ComTypes.FILETIME ctime,
      [In] ref System.Runtime.InteropServices.ComTypes.FILETIME atime,
      [In] ref System.Runtime.InteropServices.ComTypes.FILETIME mtime
      );

    [PreserveSig]
    int SetClass(
      [MarshalAs(UnmanagedType.LPStruct)] Guid clsid
      );

    [PreserveSig]
    int SetStateBits(
      Int32 grfStateBits,
      Int32 grfMask
      );

    /// <summary>
    /// Fills a STATSTG describing this storage; grfStatFlag controls which parts are filled.
    /// </summary>
    [PreserveSig]
    int Stat(
      [Out] out System.Runtime.InteropServices.ComTypes.STATSTG statstg,
      Int32 grfStatFlag
      );
  }

  // COM interface for enumeration of storage
  [ComImportAttribute()]
  [GuidAttribute("0000000D-0000-0000-C000-000000000046")]
  [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IEnumSTATSTG {
    /// <summary>
    /// SizeParamIndex = 0 ties the marshaled length of rgelt to celt. pceltFetched reports how many
    /// entries were actually filled, which can be fewer than celt at the end of the enumeration.
    /// </summary>
    [PreserveSig]
    int Next(
      [In] uint celt,
      [Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
        System.Runtime.InteropServices.ComTypes.STATSTG [] rgelt,
      out uint pceltFetched
      ) ;

    [PreserveSig]
    int Skip(uint celt);

    [PreserveSig]
    int Reset();

    /// <summary>
    /// Unlike the other members, Clone has no PreserveSig. A failing HRESULT therefore surfaces as
    /// an exception from the interop layer instead of a return value.
    /// </summary>
    void Clone(
      [MarshalAs(UnmanagedType.Interface)] out IEnumSTATSTG ppEnum
      );
  }

  /// <summary>
  ///   Message box interface.
  /// </summary>
  public interface IGUIShowMessage
  {
    /// <summary>
    ///   Show message box.
    /// </summary>
    /// <param name="_title">
    ///   message box titles
    /// </param>
    /// <param name="_text">
    ///   message box text
    /// </param>
    void ShowMessage(String _title, String _text);
  }

}
#pragma warning restore 1591
