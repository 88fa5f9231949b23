//===========================================================================
//
//                                 LorlaRel NDK
//                            Ancillary Windows Utils
//
//===========================================================================

#pragma warning disable 1591

using System.Resources;

using Microsoft.Win32;

using LorlaRel.NDK;

namespace LorlaRel.RTL.XML {
  /// <summary>
  ///   XML node types.
  /// </summary>
  public enum TNodeType {
    /// <summary>
    /// Values follow declaration order: ntReserved=0, ntElement=1, up to ntNotation=12.
    /// </summary>
    ntReserved,
    ntElement,
    ntAttribute,
    ntText,
    ntCData,
    ntEntityRef,
    ntEntity,
    ntProcessingInstr,
    ntComment,
    ntDocument,
    ntDocType,
    ntDocFragment,
    ntNotation
  }

  /// <summary>
  ///   XML parse options.
  /// </summary>
  public enum TParseOption {
    /// <summary>
    /// This is not a [Flags] enum; its values are 0..3. OR-ing them does not combine options:
    /// poValidateOnParse|poPreserveWhiteSpace gives 1|2=3, which equals poAsyncLoad.
    /// </summary>
    poResolveExternals,
    poValidateOnParse,
    poPreserveWhiteSpace,
    poAsyncLoad
  }

  /// <summary>
  ///   XML document options.
  /// </summary>
  public enum TXMLDocOption {
    /// <summary>
    /// This is also a plain enum, with values 0..5 in declaration order, so each value names a
    /// single option.
    /// </summary>
    doNodeAutoCreate,
    doNodeAutoIndent,
    doAttrNull,
    doAutoPrefix,
    doNamespaceDecl,
    doAutoSave
  }

  /// <summary>
  ///   XML encoding types.
  /// </summary>
  public enum TXMLEncodingType {
    /// <summary>
    /// xetUnknown is 0, so it is also the value of an unassigned field of this type.
    /// </summary>
    xetUnknown,
    xetUCS_4BE,
    xetUCS_4LE,
    xetUCS_4Order2134,
    xetUCS_4Order3412,
    xetUTF_16BE,
    xetUTF_16LE,
    xetUTF_8,
    xetUCS_4Like,
    xetUTF_16BELike,
    xetUTF_16LELike,
    xetUTF_8Like,
    xetEBCDICLike
  }

}
#pragma warning restore 1591
