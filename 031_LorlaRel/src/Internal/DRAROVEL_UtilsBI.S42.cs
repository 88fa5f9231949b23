/*
 * Declares many internal static classes, each holding exactly one public static field named Value,
 * so code anywhere in the assembly can park a value of a given type in a named global place and
 * read it back later. None of these classes reads or writes its own field, so callers decide when
 * a slot is filled, how long its contents stay valid, and whether a write must come before a read.
 * Classes whose names differ only by a trailing number, such as IntSlot1 to IntSlot9, are separate
 * classes and own separate fields even when their types match. Reference-typed fields start as
 * null, numeric and pointer fields start at zero, and no class here uses locking.
 */
using System;

namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               Point2f                            = LorlaRel.NDK.DRAROVEL_Renderer3DColorVertex;

	/// <summary>
	/// Holds one vertex value. The field's type comes through the Point2f alias, so retargeting
	/// that alias changes what every reader of this slot receives.
	/// </summary>
	internal static class ColorVertexSlot
	{
      /// <summary>
      /// Point2f is an alias for DRAROVEL_Renderer3DColorVertex, so this holds that type, not a
      /// separate point type.
      /// </summary>
      public static Point2f   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds a reference to an array, not a copy. Changes made to a stored array through any other
	/// reference show up through Value, and the field is null until first assigned.
	/// </summary>
	internal static class ColorVertexArraySlot
	{
      public static DRAROVEL_Renderer3DColorVertex[]     Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               Point2i                            = LorlaRel.NDK.DRAROVEL_Renderer3DTextureVertex;

	/// <summary>
	/// Counterpart to ColorVertexSlot for the texture vertex type. The two slots are independent
	/// fields, so writing one leaves the other untouched.
	/// </summary>
	internal static class TextureVertexSlot
	{
      /// <summary>
      /// Point2i is an alias for DRAROVEL_Renderer3DTextureVertex.
      /// </summary>
      public static Point2i   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Stores the array reference only. A reader that indexes Value before any assignment gets a
	/// NullReferenceException, because the field starts null.
	/// </summary>
	internal static class TextureVertexArraySlot
	{
      public static DRAROVEL_Renderer3DTextureVertex[]     Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Nothing here creates the array, so readers need a prior assignment or a null check.
	/// </summary>
	internal static class SelectionInfoArraySlot
	{
      public static DRAROVEL_Renderer3DSelectionInfo[] Value ;
   }
}
namespace Internal
{
	/// <summary>
	/// A jagged array: the outer array and each inner float[] are separate references. A non-null
	/// Value does not mean any inner row has been assigned, and FloatArrayArraySlot2 is a different
	/// field of the same type.
	/// </summary>
	internal static class FloatArrayArraySlot1
	{
      public static float[][] Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Shared by reference across the assembly; reassigning Value replaces the array for every
	/// later reader.
	/// </summary>
	internal static class VectorTileInfoArraySlot
	{
      public static DRAROVEL_Renderer3DVectorTileInfo[] Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Starts null, like every reference-typed slot in this file.
	/// </summary>
	internal static class TrackingLayerInfoArraySlot
	{
      public static DRAROVEL_Renderer3DTrackingLayerInfo[] Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Typed as DRAROVEL_Object, unlike PlainObjectSlot, which accepts any System.Object.
	/// </summary>
	internal static class ObjectSlot
	{
      public static DRAROVEL_Object Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds an array of DRAROVEL_Object references. Elements of a newly created array are null
	/// until set.
	/// </summary>
	internal static class ObjectArraySlot
	{
      public static DRAROVEL_Object[] Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds an array of T_labelInfo, taken from the imported LorlaRel.NDK namespace.
	/// </summary>
	internal static class LabelInfoArraySlot
	{
      public static T_labelInfo[] Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// A jagged array of T_texTileInfo. Each inner array can have its own length, or be null,
	/// independently of the others.
	/// </summary>
	internal static class TexTileInfoArrayArraySlot
	{
      public static T_texTileInfo[][] Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// One of three double[] slots, with DoubleArraySlot2 and DoubleArraySlot3. Each is its own
	/// static field, so a value stored in one is not visible through the others.
	/// </summary>
	internal static class DoubleArraySlot1
	{
      public static double[] Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// A jagged double array. Unlike the double[,] slots, its rows can differ in length.
	/// </summary>
	internal static class DoubleArrayArraySlot
	{
      public static double[][] Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK.OpenCL                ;

	/// <summary>
	/// The field type is written fully qualified even though its namespace is imported above; both
	/// forms name the same enum or type.
	/// </summary>
	internal static class OpenCLMemoryFlagSlot
	{
      public static LorlaRel.NDK.OpenCL.DRAROVEL_OpenCLMemoryFlag Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               DRAROVEL_T_PipelineParameters          = LorlaRel.RTL.TObjectList<LorlaRel.NDK.DRAROVEL_PipelineParameter>;

	/// <summary>
	/// Holds a single list object by reference. Items added through Value change the one shared
	/// instance that every other reader sees.
	/// </summary>
	internal static class PipelineParametersSlot
	{
      /// <summary>
      /// The alias makes this a TObjectList of DRAROVEL_PipelineParameter.
      /// </summary>
      public static DRAROVEL_T_PipelineParameters Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Stores a MetaClass, the class-reference type nested in DRAROVEL_PipelineOperationAbstract,
	/// rather than an operation instance.
	/// </summary>
	internal static class PipelineOperationClassSlot
	{
      public static DRAROVEL_PipelineOperationAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               DRAROVEL_T_ArcGISFeatureServerLayers   = LorlaRel.RTL.TList<LorlaRel.NDK.DRAROVEL_ArcGISFeatureServerLayer>;

	/// <summary>
	/// Shares one list instance through a static field. Replacing Value does not clear or release
	/// the list it previously held.
	/// </summary>
	internal static class FeatureServerLayersSlot
	{
      /// <summary>
      /// The alias makes this a TList of DRAROVEL_ArcGISFeatureServerLayer.
      /// </summary>
      public static DRAROVEL_T_ArcGISFeatureServerLayers Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// One of four byte[] slots, with ByteArraySlot2, ByteArraySlot3 and ByteArraySlot4, each a
	/// separate field.
	/// </summary>
	internal static class ByteArraySlot1
	{
      public static byte[]   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               DRAROVEL_T_IntStack                    = LorlaRel.NDK.DRAROVEL_Stack<int>;

	/// <summary>
	/// The stack behind this field is shared. Pushes and pops made through Value by one caller are
	/// seen by all the others.
	/// </summary>
	internal static class IntStackSlot
	{
      /// <summary>
      /// The alias makes this a DRAROVEL_Stack of int.
      /// </summary>
      public static DRAROVEL_T_IntStack     Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               DRAROVEL_T_FieldInfos                  = LorlaRel.RTL.TObjectList<LorlaRel.NDK.DRAROVEL_FieldInfo>;

	/// <summary>
	/// Holds a TObjectList of DRAROVEL_FieldInfo, declared through the DRAROVEL_T_FieldInfos alias.
	/// </summary>
	internal static class FieldInfosSlot
	{
      public static DRAROVEL_T_FieldInfos Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// One of nine independent int slots, IntSlot1 to IntSlot9. Each starts at 0, so a reader
	/// cannot tell an unassigned slot from one that was set to 0.
	/// </summary>
	internal static class IntSlot1
	{
      public static int Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class CSProjClassSlot
	{
      /// <summary>
      /// A class reference for DRAROVEL_CSProjAbstract. It stays null until assigned.
      /// </summary>
      public static DRAROVEL_CSProjAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               DRAROVEL_T_FieldValueAliases           = LorlaRel.RTL.TObjectList<LorlaRel.NDK.DRAROVEL_FieldValueAlias>;

	/// <summary>
	/// Holds a TObjectList of DRAROVEL_FieldValueAlias, declared through the alias above.
	/// </summary>
	internal static class FieldValueAliasesSlot
	{
      public static DRAROVEL_T_FieldValueAliases Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               DRAROVEL_T_FieldValueChecks            = LorlaRel.RTL.TObjectList<LorlaRel.NDK.DRAROVEL_FieldValueCheck>;

	/// <summary>
	/// Holds a TObjectList of DRAROVEL_FieldValueCheck. It is a separate field from
	/// FieldValueAliasesSlot even though both hold field-value lists.
	/// </summary>
	internal static class FieldValueChecksSlot
	{
      public static DRAROVEL_T_FieldValueChecks Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               DRAROVEL_T_Layers                      = LorlaRel.RTL.TObjectList<LorlaRel.NDK.DRAROVEL_LayerAbstract>;

	internal static class LayersSlot
	{
      /// <summary>
      /// The alias makes this a TObjectList of DRAROVEL_LayerAbstract.
      /// </summary>
      public static DRAROVEL_T_Layers Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               DRAROVEL_T_ShapeObjects                = LorlaRel.RTL.TObjectList<LorlaRel.NDK.DRAROVEL_ShapeAbstract>;

	/// <summary>
	/// Holding a list here does not create one, so Value stays null until some caller assigns it.
	/// </summary>
	internal static class ShapeObjectsSlot
	{
      /// <summary>
      /// The alias makes this a TObjectList of DRAROVEL_ShapeAbstract.
      /// </summary>
      public static DRAROVEL_T_ShapeObjects Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// A bool[] created by a caller starts with every element false; the field itself starts null.
	/// </summary>
	internal static class BoolArraySlot
	{
      public static bool[] Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class LayerClassSlot
	{
      /// <summary>
      /// A class reference for DRAROVEL_Layer, not a layer instance.
      /// </summary>
      public static DRAROVEL_Layer.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               DRAROVEL_T_PixelBands                  = LorlaRel.RTL.TList<LorlaRel.NDK.DRAROVEL_PixelBand>;

	internal static class PixelBandsSlot
	{
      /// <summary>
      /// The alias makes this a TList of DRAROVEL_PixelBand.
      /// </summary>
      public static DRAROVEL_T_PixelBands Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Class reference for DRAROVEL_DynamicAggregatorAbstract, kept apart from the other MetaClass
	/// slots.
	/// </summary>
	internal static class DynamicAggregatorClassSlot
	{
      public static DRAROVEL_DynamicAggregatorAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds DRAROVEL_Shape.MetaClass. ShapeObjectsSlot holds shape instances instead.
	/// </summary>
	internal static class ShapeClassSlot
	{
      public static DRAROVEL_Shape.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds a single DRAROVEL_ControlLegendOption value.
	/// </summary>
	internal static class LegendOptionSlot
	{
      public static DRAROVEL_ControlLegendOption Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds DRAROVEL_ParamsAbstract.MetaClass, a class reference rather than a params object.
	/// </summary>
	internal static class ParamsClassSlot
	{
      public static DRAROVEL_ParamsAbstract.MetaClass Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Separate from IntSlot1 and the other int slots; it starts at 0.
	/// </summary>
	internal static class IntSlot2
	{
      public static int Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               DRAROVEL_T_RegistredLayers             = LorlaRel.RTL.TObjectList<LorlaRel.NDK.DRAROVEL_RegistredLayer>;

	internal static class RegisteredLayersSlot
	{
      /// <summary>
      /// The alias makes this a TObjectList of DRAROVEL_RegistredLayer. The spelling follows the type
      /// name.
      /// </summary>
      public static DRAROVEL_T_RegistredLayers Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Class reference for DRAROVEL_RendererAbstract; null until assigned.
	/// </summary>
	internal static class RendererClassSlot
	{
      public static DRAROVEL_RendererAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds one DRAROVEL_RTreeItem. RTreePageDataSlot is an unrelated field.
	/// </summary>
	internal static class RTreeItemSlot
	{
      public static DRAROVEL_RTreeItem Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class RTreePageDataSlot
	{
      public static DRAROVEL_RTreePageData Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               DRAROVEL_T_StatisticsItems             = LorlaRel.RTL.TList<LorlaRel.NDK.DRAROVEL_StatisticsItem>;

	/// <summary>
	/// The statistics list is shared by reference through this field.
	/// </summary>
	internal static class StatisticsItemsSlot
	{
      /// <summary>
      /// The alias makes this a TList of DRAROVEL_StatisticsItem.
      /// </summary>
      public static DRAROVEL_T_StatisticsItems Value ;
   }
}
namespace Internal
{
	using               LorlaRel.RTL                       ;

	/// <summary>
	/// This slot imports LorlaRel.RTL rather than LorlaRel.NDK, so DRAROVEL_BaseStream resolves
	/// from that namespace.
	/// </summary>
	internal static class BaseStreamSlot
	{
      public static DRAROVEL_BaseStream Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// LabelPositionSlot1 and LabelPositionSlot2 have the same type but are distinct fields;
	/// writing one does not change the other.
	/// </summary>
	internal static class LabelPositionSlot1
	{
      public static DRAROVEL_LabelPosition Value ;
   }
}
namespace Internal
{
	using               LorlaRel.RTL                       ;
	using               DRAROVEL_T_Ints                        = LorlaRel.RTL.TList<int>;

	/// <summary>
	/// DRAROVEL_T_Ints is TList&lt;int&gt;. Any reader that appends to the stored list grows it for
	/// every other reader.
	/// </summary>
	internal static class IntListSlot
	{
      public static DRAROVEL_T_Ints     Value ;
   }
}
namespace Internal
{
	using               LorlaRel.RTL                       ;
	using               DRAROVEL_T_Strings                     = LorlaRel.RTL.TList<string>;

	/// <summary>
	/// Holds a TList&lt;string&gt;. StringsSlot and StringListSlot hold the TStrings and
	/// TStringList types instead.
	/// </summary>
	internal static class StringGenericListSlot
	{
      public static DRAROVEL_T_Strings   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.RTL                       ;
	using               DRAROVEL_T_Doubles                     = LorlaRel.RTL.TList<double>;

	/// <summary>
	/// Holds a TList&lt;double&gt;, not a double[]. Its length can change after it is stored here.
	/// </summary>
	internal static class DoubleListSlot
	{
      public static DRAROVEL_T_Doubles Value ;
   }
}
namespace Internal
{
	using               LorlaRel.RTL                       ;
	using               DRAROVEL_T_Objects                     = LorlaRel.RTL.TList<object>;

	/// <summary>
	/// Holds TList&lt;object&gt;, while OwnedObjectListSlot holds TObjectList&lt;object&gt;; the
	/// two are different types and fields.
	/// </summary>
	internal static class ObjectListSlot
	{
      public static DRAROVEL_T_Objects   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               DRAROVEL_Int64                         = System.Int64;

	/// <summary>
	/// DRAROVEL_Int64 is System.Int64, so this is a plain long starting at 0. Int64Slot2 is a
	/// separate field of the same type.
	/// </summary>
	internal static class Int64Slot1
	{
      public static DRAROVEL_Int64       Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds one DRAROVEL_Point. PointArraySlot holds an array of them.
	/// </summary>
	internal static class PointSlot
	{
      public static DRAROVEL_Point       Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds a single 3D point; Point3DArraySlot holds an array of that type.
	/// </summary>
	internal static class Point3DSlot
	{
      public static DRAROVEL_Point3D     Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds one DRAROVEL_Extent. Extent3DSlot holds the 3D variant separately.
	/// </summary>
	internal static class ExtentSlot
	{
      public static DRAROVEL_Extent      Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class Extent3DSlot
	{
      public static DRAROVEL_Extent3D    Value ;
   }
}
namespace Internal
{
	using               DrawingPoint                       = System.Drawing.Point;

	/// <summary>
	/// System.Drawing.Point is a struct, so the field starts at (0,0). Copying Value into a local
	/// and changing its X or Y leaves the stored field untouched.
	/// </summary>
	internal static class DrawingPointSlot
	{
      public static DrawingPoint     Value ;
   }
}
namespace Internal
{
	using               DrawingRectangle                   = System.Drawing.Rectangle;

	/// <summary>
	/// Before any assignment the field is an all-zero rectangle, equal to Rectangle.Empty.
	/// </summary>
	internal static class DrawingRectangleSlot
	{
      public static DrawingRectangle Value ;
   }
}
namespace Internal
{
	using               TextEncoding                       = System.Text.Encoding;

	/// <summary>
	/// No default encoding is chosen here, so Value is null until a caller stores one.
	/// </summary>
	internal static class EncodingSlot
	{
      public static TextEncoding   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds one DRAROVEL_ShapeType value; nothing here sets an initial value.
	/// </summary>
	internal static class ShapeTypeSlot
	{
      public static DRAROVEL_ShapeType   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class DimensionTypeSlot
	{
      public static DRAROVEL_DimensionType   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class VirtualFieldSlot
	{
      public static DRAROVEL_VirtualField   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds one DRAROVEL_OperationType value.
	/// </summary>
	internal static class OperationTypeSlot
	{
      public static DRAROVEL_OperationType   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Independent int slot that starts at 0.
	/// </summary>
	internal static class IntSlot3
	{
      public static int   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class LabelPositionSlot2
	{
      public static DRAROVEL_LabelPosition   Value ;
    }
}
namespace Internal
{

	internal static class IntSlot4
	{
      public static int   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Holds System.Drawing.Point values. PointArraySlot holds DRAROVEL_Point values.
	/// </summary>
	internal static class DrawingPointArraySlot
	{
      public static System.Drawing.Point[]   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class PointArraySlot
	{
      public static DRAROVEL_Point[]   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Flat float[], distinct from the two jagged float slots.
	/// </summary>
	internal static class FloatArraySlot
	{
      public static float[]   Value ;
   }
}
namespace Internal
{

	internal static class DoubleArraySlot2
	{
      public static double[]   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// One of two uint[] slots, with UIntArraySlot2, held in separate fields.
	/// </summary>
	internal static class UIntArraySlot1
	{
      public static uint[]   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// One of four int[] slots, IntArraySlot1 to IntArraySlot4, each stored separately.
	/// </summary>
	internal static class IntArraySlot1
	{
      public static int[]   Value ;
   }
}
namespace Internal
{

	internal static class ByteArraySlot2
	{
      public static byte[] Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Holds object[]; each element can reference any type, and elements of a new array start null.
	/// </summary>
	internal static class SystemObjectArraySlot
	{
      public static object[]   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Holds the char[] reference itself, not a string built from it.
	/// </summary>
	internal static class CharArraySlot
	{
      public static char[]   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class Point3DArraySlot
	{
      public static DRAROVEL_Point3D[]   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Jagged int array. Rows are created and assigned separately from the outer array.
	/// </summary>
	internal static class IntArrayArraySlot1
	{
      public static int[][]   Value ;
   }
}
namespace Internal
{

	internal static class FloatArrayArraySlot2
	{
      public static float[][]   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Holds an array of long (System.Int64) values.
	/// </summary>
	internal static class Int64ArraySlot
	{
      public static long[]   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// A rectangular double[,] rather than a jagged array. Its two lengths are fixed when it is
	/// created and are read with GetLength(0) and GetLength(1).
	/// </summary>
	internal static class DoubleMatrixSlot1
	{
      public static double[,]   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds one DRAROVEL_FileType value.
	/// </summary>
	internal static class FileTypeSlot
	{
      public static DRAROVEL_FileType   Value ;
   }
}
namespace Internal
{

	internal static class IntSlot5
	{
      public static int   Value ;
   }
}
namespace Internal
{

	internal static class IntSlot6
	{
      public static int   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds an array of DRAROVEL_SingleVector; SingleColorArraySlot holds the matching color type.
	/// </summary>
	internal static class SingleVectorArraySlot
	{
      public static DRAROVEL_SingleVector[]   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SingleColorArraySlot
	{
      public static DRAROVEL_SingleColor[]   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.RTL                       ;
	using               TEmptyList                         = LorlaRel.RTL.TListEx;

	/// <summary>
	/// The TEmptyList alias names LorlaRel.RTL.TListEx, so the field's type is TListEx.
	/// </summary>
	internal static class ListExSlot
	{
      public static TEmptyList   Value ;
   }
}
namespace Internal
{
	using               DRAROVEL_ObjectList                    = LorlaRel.RTL.TObjectList<object>;

	/// <summary>
	/// DRAROVEL_ObjectList is TObjectList&lt;object&gt;, a different type from the
	/// TList&lt;object&gt; in ObjectListSlot.
	/// </summary>
	internal static class OwnedObjectListSlot
	{
      public static DRAROVEL_ObjectList   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.RTL                       ;
	using               DRAROVEL_Strings                       = LorlaRel.RTL.TStrings;

	/// <summary>
	/// Holds a TStrings reference. StringListSlot holds a TStringList in its own field.
	/// </summary>
	internal static class StringsSlot
	{
      public static DRAROVEL_Strings   Value ;
   }
}
namespace Internal
{
	using               DRAROVEL_StringList                    = LorlaRel.RTL.TStringList;

	internal static class StringListSlot
	{
      public static DRAROVEL_StringList   Value ;
   }
}
namespace Internal
{
	using               DRAROVEL_T_LayerInfos                  = LorlaRel.RTL.TList<LorlaRel.NDK.DRAROVEL_LayerInfo>;

	internal static class LayerInfosSlot
	{
      /// <summary>
      /// The alias makes this a TList of DRAROVEL_LayerInfo.
      /// </summary>
      public static DRAROVEL_T_LayerInfos   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds a single DRAROVEL_LayerPixelSubFormat value.
	/// </summary>
	internal static class PixelSubFormatSlot
	{
      public static DRAROVEL_LayerPixelSubFormat   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;
	using               DRAROVEL_PixelSubFormatList            = LorlaRel.RTL.TList<LorlaRel.NDK.DRAROVEL_LayerPixelSubFormat>;

	internal static class PixelSubFormatsSlot
	{
      /// <summary>
      /// The alias makes this a TList of DRAROVEL_LayerPixelSubFormat. PixelSubFormatSlot holds a
      /// single value, not a list.
      /// </summary>
      public static DRAROVEL_PixelSubFormatList   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Second int[] slot; it does not share storage with IntArraySlot1.
	/// </summary>
	internal static class IntArraySlot2
	{
      public static int[]   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds an array of DRAROVEL_Color.
	/// </summary>
	internal static class ColorArraySlot
	{
      public static DRAROVEL_Color[]   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class FontStyleSlot
	{
      public static DRAROVEL_FontStyle   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// DRAROVEL_ColorMap[] and DRAROVEL_ColorMapEx[] are held in two separate slots.
	/// </summary>
	internal static class ColorMapArraySlot
	{
      public static DRAROVEL_ColorMap[]   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class ColorMapExArraySlot
	{
      public static DRAROVEL_ColorMapEx[]   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds one DRAROVEL_ColorSchema value.
	/// </summary>
	internal static class ColorSchemaSlot
	{
      public static DRAROVEL_ColorSchema   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Independent int slot that starts at 0.
	/// </summary>
	internal static class IntSlot7
	{
      public static int   Value ;
   }
}
namespace Internal
{

	internal static class IntSlot8
	{
      public static int   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Storing a stream here neither transfers nor ends its ownership; nothing in this class closes
	/// or disposes it.
	/// </summary>
	internal static class StreamSlot
	{
      public static System.IO.Stream   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Like StreamSlot, this only keeps the reference. Flushing and disposing the writer are up to
	/// callers.
	/// </summary>
	internal static class StreamWriterSlot
	{
      public static System.IO.StreamWriter   Value ;
   }
}
namespace Internal
{
	using               StringBuilder                      = System.Text.StringBuilder;

	/// <summary>
	/// A StringBuilder stored here is shared, so text appended through Value by one caller is seen
	/// by all others.
	/// </summary>
	internal static class StringBuilderSlot
	{
      public static StringBuilder   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.RTL.XML                   ;

	internal static class MXAttributesSlot
	{
      /// <summary>
      /// This and the slots below hold interface references from LorlaRel.RTL.XML. All are null
      /// until assigned.
      /// </summary>
      public static IMXAttributes   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.RTL.XML                   ;

	/// <summary>
	/// SaxLocatorSlot1 and SaxLocatorSlot2 share a type but are separate fields.
	/// </summary>
	internal static class SaxLocatorSlot1
	{
      public static ISAXLocator_   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.RTL.XML                   ;

	internal static class SaxLocatorSlot2
	{
      public static ISAXLocator_   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.RTL.XML                   ;

	/// <summary>
	/// One of two error-handler slots of the same interface type, each stored independently.
	/// </summary>
	internal static class SaxErrorHandlerSlot1
	{
      public static ISAXErrorHandler_   Value ;
    }
}
namespace Internal
{
	using               LorlaRel.RTL.XML                   ;

	internal static class SaxErrorHandlerSlot2
	{
      public static ISAXErrorHandler_   Value ;
    }
}
namespace Internal
{
	using               CallbackPtr                        = System.IntPtr;

	/// <summary>
	/// CallbackPtr is System.IntPtr, so the field starts as IntPtr.Zero. PointerSlot1 to
	/// PointerSlot6 are six separate fields of this type.
	/// </summary>
	internal static class PointerSlot1
	{
      public static CallbackPtr   Value ;
   }
}
namespace Internal
{
	using               CallbackPtr                        = System.IntPtr;

	internal static class PointerSlot2
	{
      public static CallbackPtr   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds an array of DRAROVEL_FileCADRG_RGBMRec.
	/// </summary>
	internal static class CadrgRgbmRecArraySlot
	{
      public static DRAROVEL_FileCADRG_RGBMRec[] Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// An sbyte holds -128 to 127 and starts at 0.
	/// </summary>
	internal static class SByteSlot
	{
      public static sbyte Value ;
   }
}
namespace Internal
{

	internal static class IntSlot9
	{
      public static int   Value ;
    }
}
namespace Internal
{
	using               DRAROVEL_Int64                         = System.Int64;

	/// <summary>
	/// Same System.Int64 type as Int64Slot1, but a separate field.
	/// </summary>
	internal static class Int64Slot2
	{
      public static DRAROVEL_Int64   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// A byte holds 0 to 255 and starts at 0.
	/// </summary>
	internal static class ByteSlot
	{
      public static byte   Value ;
   }
}
namespace Internal
{
	using               DRAROVEL_UInt32                        = System.UInt32;

	internal static class UIntSlot1
	{
      /// <summary>
      /// DRAROVEL_UInt32 is System.UInt32, the same type that UIntSlot2 and UIntSlot3 use.
      /// </summary>
      public static DRAROVEL_UInt32   Value ;
   }
}
namespace Internal
{
	using               DRAROVEL_UInt64                        = System.UInt64;

	internal static class UInt64Slot
	{
      /// <summary>
      /// DRAROVEL_UInt64 is System.UInt64 and starts at 0.
      /// </summary>
      public static DRAROVEL_UInt64   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Plain uint slot, independent of UIntSlot1 and UIntSlot3.
	/// </summary>
	internal static class UIntSlot2
	{
      public static uint   Value ;
   }
}
namespace Internal
{

	internal static class ByteArraySlot3
	{
      public static byte[]   Value ;
   }
}
namespace Internal
{

	internal static class DoubleArraySlot3
	{
      public static double[]   Value ;
   }
}
namespace Internal
{

	internal static class ByteArraySlot4
	{
      public static byte[]   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Second rectangular double[,] slot, separate from DoubleMatrixSlot1.
	/// </summary>
	internal static class DoubleMatrixSlot2
	{
      public static double[,]   Value ;
   }
}
namespace Internal
{

	internal static class IntArraySlot3
	{
      public static int[]   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Second jagged int slot, separate from IntArrayArraySlot1.
	/// </summary>
	internal static class IntArrayArraySlot2
	{
      public static int[][]   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds one DRAROVEL_LayerGPXDataType value.
	/// </summary>
	internal static class GpxDataTypeSlot
	{
      public static DRAROVEL_LayerGPXDataType   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds one DRAROVEL_FileIMG_Eimg_Layer.
	/// </summary>
	internal static class ImgLayerSlot
	{
      public static DRAROVEL_FileIMG_Eimg_Layer   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Jagged short array. Each inner array is assigned on its own.
	/// </summary>
	internal static class ShortArrayArraySlot
	{
      public static short[][]   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// Typed as System.Object, so it accepts any value. Value types stored here are boxed, and
	/// readers must cast back to use them.
	/// </summary>
	internal static class PlainObjectSlot
	{
      public static object   Value ;
   }
}
namespace Internal
{
	using               CallbackPtr                        = System.IntPtr;

	internal static class PointerSlot3
	{
      public static CallbackPtr   Value ;
   }
}
namespace Internal
{
	using               CallbackPtr                        = System.IntPtr;

	internal static class PointerSlot4
	{
      public static CallbackPtr   Value ;
   }
}
namespace Internal
{

	internal static class UIntSlot3
	{
      public static uint   Value ;
   }
}
namespace Internal
{
	using               CallbackPtr                        = System.IntPtr;

	internal static class PointerSlot5
	{
      public static CallbackPtr   Value ;
   }
}
namespace Internal
{

	internal static class UIntArraySlot2
	{
      public static uint[]   Value ;
   }
}
namespace Internal
{

	internal static class IntArraySlot4
	{
      public static int[]   Value ;
   }
}
namespace Internal
{

	/// <summary>
	/// nint is the native-sized integer, the same runtime type as the System.IntPtr used by the
	/// PointerSlot classes.
	/// </summary>
	internal static class PointerArraySlot
	{
      public static nint[] Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Each Sql…LayerClassSlot in this file holds a class reference for one abstract SQL layer
	/// type. They are distinct fields, so assigning one leaves the rest null.
	/// </summary>
	internal static class SqlAnywhereLayerClassSlot
	{
      public static DRAROVEL_LayerSqlAnywhereAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SqlDb2LayerClassSlot
	{
      public static DRAROVEL_LayerSqlDb2Abstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SqlGmMsSpatialLayerClassSlot
	{
      public static DRAROVEL_LayerSqlGmMsSpatialAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SqlGmSdoLayerClassSlot
	{
      public static DRAROVEL_LayerSqlGmSdoAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SqlIfxLayerClassSlot
	{
      public static DRAROVEL_LayerSqlIfxAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SqlMsSpatialLayerClassSlot
	{
      public static DRAROVEL_LayerSqlMsSpatialAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SqlPgisLayerClassSlot
	{
      public static DRAROVEL_LayerSqlPgisAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SqlSdeLayerClassSlot
	{
      public static DRAROVEL_LayerSqlSdeAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SqlSdoLayerClassSlot
	{
      public static DRAROVEL_LayerSqlSdoAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SqlSdoPcLayerClassSlot
	{
      public static DRAROVEL_LayerSqlSdoPcAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SqlSdoTinLayerClassSlot
	{
      public static DRAROVEL_LayerSqlSdoTinAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SqlSwLayerClassSlot
	{
      public static DRAROVEL_LayerSqlSwAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               CallbackPtr                        = System.IntPtr;

	/// <summary>
	/// Sixth IntPtr slot; it starts as IntPtr.Zero.
	/// </summary>
	internal static class PointerSlot6
	{
      public static CallbackPtr   Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class PixelStoreClassSlot
	{
      /// <summary>
      /// A class reference for DRAROVEL_FilePixelStoreAbstract.
      /// </summary>
      public static DRAROVEL_FilePixelStoreAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds the class reference for DRAROVEL_LayerSqlAbstract.
	/// </summary>
	internal static class SqlLayerClassSlot
	{
      public static DRAROVEL_LayerSqlAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SqlGmLayerClassSlot
	{
      public static DRAROVEL_LayerSqlGmAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SqlGpkgLayerClassSlot
	{
      public static DRAROVEL_LayerSqlGpkgAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class SqlOgisLayerClassSlot
	{
      public static DRAROVEL_LayerSqlOgisAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	/// <summary>
	/// Holds the class reference for DRAROVEL_LayerSqlPgdbAbstract, stored independently of the
	/// other SQL layer slots.
	/// </summary>
	internal static class SqlPgdbLayerClassSlot
	{
      public static DRAROVEL_LayerSqlPgdbAbstract.MetaClass Value ;
   }
}
namespace Internal
{
	using               LorlaRel.NDK                       ;

	internal static class AnyConnectionClassSlot
	{
      /// <summary>
      /// A class reference for DRAROVEL_AnyConnection. It is null until set.
      /// </summary>
      public static DRAROVEL_AnyConnection.MetaClass Value ;
   }
}
