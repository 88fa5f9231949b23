using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Print layout control type.
  /// </summary>
  public enum DRAROVEL_PrintLayoutControlType
  {
    /// <summary>
    /// These numbers differ from DRAROVEL_PrintLayoutElementType, where Scale is 3 and Legend is 2, so
    /// never cast one enum to the other.
    /// </summary>
    Scale = 0,
    NorthArrow = 1,
    Legend = 2
  }

  /// <summary>
  ///   Print layout element type.
  /// </summary>
  public enum DRAROVEL_PrintLayoutElementType
  {
    Box = 0,
    Map = 1,
    Legend = 2,
    Scale = 3,
    NorthArrow = 4,
    Graphic = 5,
    Text = 6,
    Frame = 7,
    Page = 8
  }

  /// <summary>
  ///   Print layout units.
  /// </summary>
  public enum DRAROVEL_PrintLayoutUnits
  {
    uCm = 0,
    uMm = 1,
    uIn = 2,
    uPt = 3,
    uPx = 4
  }

  /// <summary>
  /// Set _abort to true to stop the walk over the remaining quad tree items.
  /// </summary>
  public delegate void DRAROVEL_QuadTreeForEachItemEvent( DRAROVEL_QuadTreeItem _itm, object _data, ref bool _abort ) ;

  /// <summary>
  ///   RGB triple.
  /// </summary>
  public struct DRAROVEL_RGBTriple
  {
    /// <summary>
    /// Fields are in blue, green, red order, matching the byte order of a Windows RGBTRIPLE; do not
    /// reorder them to RGB.
    /// </summary>
    public byte rgbtBlue ;
    public byte rgbtGreen ;
    public byte rgbtRed ;
  }

  public delegate void DRAROVEL_ReadWriteEvent( object _sender, DRAROVEL_ReadWriteEventArgs _e ) ;

  /// <summary>
  ///   SHP record.
  /// </summary>
  public struct DRAROVEL_RecordSHP
  {
    /// <summary>
    /// RecordNumber is long while other record sizes here are int.
    /// </summary>
    public long RecordNumber ;
    public int ContentLength ;
    public DRAROVEL_ShapeType ShapeType ;
    public int ShapeTypeEx ;
    public DRAROVEL_DimensionType Dimension ;
    public DRAROVEL_Bytes Contents ;
  }

  /// <summary>
  ///   SHX record.
  /// </summary>
  public struct DRAROVEL_RecordSHX
  {
    /// <summary>
    /// Offset and ContentLength are ints, so file positions above int.MaxValue cannot be held.
    /// </summary>
    public int Offset ;
    public int ContentLength ;
  }

  /// <summary>
  ///   TAB ID record.
  /// </summary>
  public struct DRAROVEL_RecordTAB_ID
  {
    public int Offset ;
  }

  /// <summary>
  ///   TAB MAP record.
  /// </summary>
  public struct DRAROVEL_RecordTAB_MAP
  {
    public byte RecordType ;
    public int RecordNumber ;
    public int CenterX ;
    public int CenterY ;
  }

  /// <summary>
  ///   Registered format type.
  /// </summary>
  public enum DRAROVEL_RegisteredFormatType
  {
    Local = 0,
    Server = 1,
    Protocol = 2
  }

  /// <summary>
  ///   Registered layer type.
  /// </summary>
  public enum DRAROVEL_RegisteredLayerType
  {
    Vector = 0,
    Pixel = 1,
    Grid = 2,
    Project = 3
  }

  /// <summary>
  ///   Registered operation type.
  /// </summary>
  public enum DRAROVEL_RegisteredOperationType
  {
    Read = 0,
    Write = 1,
    Create = 2,
    Merge = 3
  }

  public delegate void DRAROVEL_RendererEvent( object _sender, DRAROVEL_RendererEventArgs _e ) ;

  /// <summary>
  ///   Renderer multipass mode.
  /// </summary>
  public enum DRAROVEL_RendererMultipassMode
  {
    /// <summary>
    /// Numbering starts at 1; 0 is not a member, so a default value of this enum is outside the
    /// list.
    /// </summary>
    Line = 1,
    Outline = 2,
    Single = 3
  }

  /// <summary>
  ///   SDTS layer type.
  /// </summary>
  public enum DRAROVEL_SDTSLayerType
  {
    Unknown = 0,
    Point = 1,
    Line = 2,
    Attr = 3,
    Poly = 4,
    Raster = 5
  }

  /// <summary>
  ///   Scaling filter.
  /// </summary>
  public enum DRAROVEL_ScalingFilter
  {
    Linear = 0,
    Lanczos3 = 1
  }

  public delegate void DRAROVEL_SetUpEvent( object _sender, DRAROVEL_SetUpEventArgs _e ) ;
  public delegate void DRAROVEL_ShapeEvent( object _sender, DRAROVEL_ShapeEventArgs _e ) ;
  public delegate void DRAROVEL_ShapeFieldChangeEvent( object _sender, DRAROVEL_ShapeFieldChangeEventArgs _e ) ;
  public delegate void DRAROVEL_ShapePosEvent( object _sender, DRAROVEL_ShapePosEventArgs _e ) ;

  /// <summary>
  ///   Shape type.
  /// </summary>
  [Flags]
  public enum DRAROVEL_ShapeType
  {
    /// <summary>
    /// Declared with Flags and one bit per type, so types can be combined into a set and tested
    /// with bitwise AND; 0 matches no type.
    /// </summary>
    Unknown = 1,
    Deleted = 2,
    Point = 4,
    MultiPoint = 8,
    Arc = 16,
    Polygon = 32,
    Complex = 64,
    MultiPatch = 128,
    Null = 256
  }

  /// <summary>
  ///   Color with single precision components.
  /// </summary>
  public struct DRAROVEL_SingleColor
  {
    public float r ;
    public float g ;
    public float b ;
    public float a ;
  }

  /// <summary>
  ///   Vector with single precision components.
  /// </summary>
  public struct DRAROVEL_SingleVector
  {
    public float X ;
    public float Y ;
    public float Z ;
  }

  /// <summary>
  ///   Slope unit.
  /// </summary>
  public enum DRAROVEL_SlopeUnit
  {
    Degree = 0,
    Percent = 1
  }

  /// <summary>
  ///   Stream mode.
  /// </summary>
  public enum DRAROVEL_StreamMode
  {
    Read = 0,
    Create = 1,
    Append = 2
  }

  /// <summary>
  ///   Sub data type.
  /// </summary>
  public enum DRAROVEL_SubDataType
  {
    Unknown = 0,
    Native = 1,
    SdoGeometry = 2,
    SqlGeometry = 3,
    SqlGeography = 4
  }

  /// <summary>
  ///   TAB brush definition.
  /// </summary>
  public struct DRAROVEL_TABBrushDef
  {
    /// <summary>
    /// Every TAB definition struct begins with nRefCount to count how many objects share one
    /// definition.
    /// </summary>
    public int nRefCount ;
    public byte nFillPattern ;
    public byte bTransparentFill ;
    public DRAROVEL_Color rgbFGColor ;
    public DRAROVEL_Color rgbBGColor ;
  }

  /// <summary>
  ///   TAB font definition.
  /// </summary>
  public struct DRAROVEL_TABFontDef
  {
    public int nRefCount ;
    public string szFontName ;
  }

  /// <summary>
  ///   TAB pen definition.
  /// </summary>
  public struct DRAROVEL_TABPenDef
  {
    public int nRefCount ;
    public byte nPixelWidth ;
    public byte nLinePattern ;
    public int nPointWidth ;
    public DRAROVEL_Color rgbColor ;
  }

  /// <summary>
  ///   TAB symbol definition.
  /// </summary>
  public struct DRAROVEL_TABSymbolDef
  {
    public int nRefCount ;
    public ushort nSymbolNo ;
    public ushort nPointSize ;
    public byte nUnknownValue ;
    public DRAROVEL_Color rgbColor ;
  }

  public delegate void DRAROVEL_TemplateElementEvent( object _sender, DRAROVEL_PrintLayoutElement _element ) ;

  /// <summary>
  ///   Tile address.
  /// </summary>
  public struct DRAROVEL_Tile
  {
    public int Level ;
    public int Column ;
    public int Row ;
  }

  /// <summary>
  ///   Topology combine type.
  /// </summary>
  public enum DRAROVEL_TopologyCombineType
  {
    Union = 0,
    Intersection = 1,
    Difference = 2,
    SymmetricalDifference = 3
  }

  /// <summary>
  /// _forward picks the direction of the transform; the point is changed in place through ref.
  /// </summary>
  public delegate void DRAROVEL_TransformCustomProc( bool _forward, ref DRAROVEL_Point3D _ptg ) ;

  public delegate void DRAROVEL_VPFExecAddAttrEvent( string _name, DRAROVEL_FieldType _type, object _val ) ;
  public delegate void DRAROVEL_VPFExecAddCoordEvent( DRAROVEL_Point3D _ptg ) ;
  public delegate void DRAROVEL_VPFExecAddPartEvent() ;
  public delegate void DRAROVEL_VPFExecEndShapeEvent() ;
  public delegate void DRAROVEL_VPFExecNewShapeEvent( DRAROVEL_ShapeType _shp_type, DRAROVEL_DimensionType _dim ) ;
  public delegate void DRAROVEL_VPFExecSetLayerEvent( string _name, string _caption, string _path, DRAROVEL_ShapeType _shpType ) ;

  /// <summary>
  ///   Variant type.
  /// </summary>
  public enum DRAROVEL_VariantType
  {
    Unknown = 0,
    Unsupported = 1,
    Nothing = 2,
    Int = 3,
    UInt = 4,
    Int64 = 5,
    UInt64 = 6,
    Float = 7,
    Fixed = 8,
    DateTime = 9,
    Boolean = 10,
    AnsiString = 11,
    WideString = 12
  }

  /// <summary>
  ///   Coordinate used in vector to grid conversion.
  /// </summary>
  public enum DRAROVEL_VectorToGridCoordinate
  {
    None = 0,
    Z = 1,
    M = 2,
    ZM = 3
  }

  /// <summary>
  ///   3D viewer base plane.
  /// </summary>
  public struct DRAROVEL_Viewer3DBasePlane
  {
    public bool Active ;
    public double Level ;
    /// <summary>
    /// The Transparency range is not stated here; this field and the Flood one share the same int
    /// type.
    /// </summary>
    public int Transparency ;
    public DRAROVEL_Color BackgroundColor ;
    public DRAROVEL_Color GridColor ;
  }

  /// <summary>
  ///   3D viewer dem cache size.
  /// </summary>
  public enum DRAROVEL_Viewer3DDemCacheSize
  {
    Medium = 0,
    Window = 1
  }

  /// <summary>
  ///   3D viewer dem wall.
  /// </summary>
  public enum DRAROVEL_Viewer3DDemWall
  {
    Texture = 0,
    Invisible = 1,
    Solid = 2
  }

  /// <summary>
  ///   3D viewer flood.
  /// </summary>
  public struct DRAROVEL_Viewer3DFlood
  {
    public bool Active ;
    public double Level ;
    public DRAROVEL_Color Color ;
    public int Transparency ;
  }

  /// <summary>
  ///   3D viewer mode.
  /// </summary>
  public enum DRAROVEL_Viewer3DMode
  {
    CameraPosition = 0,
    CameraXYZ = 1,
    CameraXY = 2,
    CameraRotation = 3,
    SunPosition = 4,
    Zoom = 5,
    Select = 6
  }

  /// <summary>
  ///   3D viewer reference level mode.
  /// </summary>
  public enum DRAROVEL_Viewer3DReferenceLevelMode
  {
    AboveZero = 0,
    AboveDem = 1,
    Default = 2
  }

  /// <summary>
  ///   3D viewer reference mode.
  /// </summary>
  public enum DRAROVEL_Viewer3DReferenceMode
  {
    Base = 0,
    Zero = 1,
    OnDem = 2,
    Lowest = 3,
    Highest = 4,
    FlyOnDem = 5
  }

  /// <summary>
  ///   3D viewer transparency priority.
  /// </summary>
  public enum DRAROVEL_Viewer3DTransparencyPriority
  {
    Auto = 0,
    Vector = 1,
    Dem = 2
  }

  /// <summary>
  ///   3D viewer view restriction.
  /// </summary>
  public enum DRAROVEL_Viewer3DViewRestriction
  {
    None = 0,
    AboveHorizon = 1
  }

  /// <summary>
  ///   Viewer mode.
  /// </summary>
  public enum DRAROVEL_ViewerMode
  {
    Select = 0,
    Drag = 1,
    Zoom = 2,
    Edit = 3,
    ZoomEx = 4,
    UserDefined = 5
  }

  public delegate void DRAROVEL_ViewerWndHelperRunEvent( object _sender, DRAROVEL_ViewerWndHelperRun _context ) ;
  public delegate void DRAROVEL_ViewerWndHelperSimpleEvent( object _sender ) ;
  public delegate void DRAROVEL_ViewerWndHelperSynchronizeEvent( object _sender, DRAROVEL_ViewerWndHelperRun _context, bool _final ) ;

  /// <summary>
  ///   Viewshed observer elevation.
  /// </summary>
  public enum DRAROVEL_ViewshedObserverElevation
  {
    Z = 0,
    M = 1,
    ZM = 2,
    OnDem = 3,
    OnDemPlusM = 4,
    Zero = 5
  }

  /// <summary>
  ///   Viewshed output.
  /// </summary>
  public enum DRAROVEL_ViewshedOutput
  {
    Visibility = 0,
    NumberOfObservers = 1
  }

  /// <summary>
  ///   Virtual field.
  /// </summary>
  [Flags]
  public enum DRAROVEL_VirtualField
  {
    /// <summary>
    /// Flags with one bit per virtual field, so a set of fields fits in one int; GisViewerLevel is
    /// bit 28.
    /// </summary>
    GisUid = 1,
    GisSelected = 2,
    GisHidden = 4,
    GisArea = 8,
    GisLength = 16,
    GisCoordZ = 32,
    GisCoordM = 64,
    GisNow = 128,
    GisMinX = 256,
    GisMinY = 512,
    GisMinZ = 1024,
    GisMinM = 2048,
    GisMaxX = 4096,
    GisMaxY = 8192,
    GisMaxZ = 16384,
    GisMaxM = 32768,
    GisCenterX = 65536,
    GisCenterY = 131072,
    GisCenterZ = 262144,
    GisCenterM = 524288,
    /// <summary>
    /// The names GixCentroidX and GixCentroidY are spelled with Gix; keep them as they are, since
    /// renaming breaks callers.
    /// </summary>
    GixCentroidX = 1048576,
    GixCentroidY = 2097152,
    GisNumPoints = 4194304,
    GisNumParts = 8388608,
    GisAggregatedCount = 16777216,
    GisAggregatedValue = 33554432,
    GisShapeType = 67108864,
    GisViewerScale = 134217728,
    GisViewerLevel = 268435456
  }

  public delegate void DRAROVEL_WaitForNotBusyProc( object _sender ) ;

  /// <summary>
  ///   Zone range.
  /// </summary>
  public struct DRAROVEL_Zone
  {
    public int Start ;
    public int Stop ;
  }

  /// <summary>
  ///   Command with its value.
  /// </summary>
  public struct T_Command
  {
    /// <summary>
    /// Pairs a short token with an int value.
    /// </summary>
    public short Token ;
    public int Value ;
  }

  public delegate void T_ExecAddAttrEvent( string _name, string _val, char _tp ) ;
  public delegate void T_ExecAddCoordEvent( DRAROVEL_Point3D _ptg ) ;
  public delegate void T_ExecAddPartEvent() ;
  public delegate void T_ExecEndShapeEvent() ;
  public delegate void T_ExecNewShapeEvent( DRAROVEL_ShapeType _shp_type, DRAROVEL_DimensionType _dim ) ;
  /// <summary>
  /// Unlike the VPF version, this takes a numeric geometry type, not a DRAROVEL_ShapeType.
  /// </summary>
  public delegate void T_ExecSetLayerEvent( string _name, string _caption, int _gtype ) ;

  /// <summary>
  ///   MVT geometry type.
  /// </summary>
  public enum T_MVTGeomType
  {
    Unknown = 0,
    Point = 1,
    LineString = 2,
    Polygon = 3
  }

  /// <summary>
  ///   MVT value.
  /// </summary>
  public struct T_MVTValue
  {
    public T_MVTValueType VType ;
    /// <summary>
    /// VValue is untyped; VType tells how to read it, and vtNone marks an empty value.
    /// </summary>
    public object VValue ;
  }

  /// <summary>
  ///   MVT value type.
  /// </summary>
  public enum T_MVTValueType
  {
    vtNone = 0,
    vtString = 1,
    vtFloat = 2,
    vtDouble = 3,
    vtInt = 4,
    vtUInt = 5,
    vtSInt = 6,
    vtBool = 7,
    vtStringS = 8
  }

  /// <summary>
  /// Unsafe because it takes a raw pointer; whoever calls it must keep _arg valid for the whole
  /// call.
  /// </summary>
  public unsafe delegate void T_noticeDelegate( void* _arg, nint _msg ) ;

  /// <summary>
  ///   Altitude reference.
  /// </summary>
  public enum T_AltitudeReference
  {
    AGL = 0,
    MSL = 1
  }

  /// <summary>
  ///   Observer elevation.
  /// </summary>
  public enum T_ObserverElevation
  {
    Z = 0,
    M = 1,
    ZM = 2,
    OnDem = 3,
    OnDemPlusM = 4,
    Zero = 5
  }

}//namespace LorlaRel.NDK
