/*
 * Shared constants and static helpers for the WinForms editor controls. Layout helpers place and
 * align controls in their parent and honor RightToLeft. Parsing and formatting helpers turn scale
 * text, hex color text and parameter strings into values, and back into summary text. Normalizers
 * swap field- or renderer-bound colors, angles and sizes for fixed preview values. Drawing helpers
 * paint a checkerboard color swatch and copy a SharpDX Direct2D bitmap into a GDI+ bitmap, and
 * convert_size converts lengths between units by way of twips.
 */
#pragma warning disable

using BitmapData = System.Drawing.Imaging.BitmapData;

using Bitmap = System.Drawing.Bitmap;

using Color = System.Drawing.Color;

using Cursor = System.Windows.Forms.Cursor;

using DateTimePicker = System.Windows.Forms.DateTimePicker;

using Font = System.Drawing.Font;

using FontStyle = System.Drawing.FontStyle;

using Form = System.Windows.Forms.Form;

using FormBorderStyle = System.Windows.Forms.FormBorderStyle;

using FormStartPosition = System.Windows.Forms.FormStartPosition;

using GraphicsUnit = System.Drawing.GraphicsUnit;

using ImageFormat = System.Drawing.Imaging.ImageFormat;

using ImageLockMode = System.Drawing.Imaging.ImageLockMode;

using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

using Keys = System.Windows.Forms.Keys;

using LegendView = System.Windows.Forms.TabPage;

using LegendViews = System.Windows.Forms.TabControl.TabPageCollection;

using Margin = System.Windows.Forms.Padding;

using MarginVertical = System.Windows.Forms.Padding;

using MethodInvoker = System.Windows.Forms.MethodInvoker;

using MouseButtons = System.Windows.Forms.MouseButtons;

using Panel = System.Windows.Forms.Panel;

using Pen = System.Drawing.Pen;

using Point = System.Drawing.Point;

using PointF = System.Drawing.PointF;

using Rectangle = System.Drawing.Rectangle;

using RightToLeft = System.Windows.Forms.RightToLeft;

using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

using Size = System.Drawing.Size;

using SizeF = System.Drawing.SizeF;

using SolidBrush = System.Drawing.SolidBrush;

using StyleGallery = System.Windows.Forms.TabControl;

using SystemColors = System.Drawing.SystemColors;

using SystemFonts = System.Drawing.SystemFonts;

using TabControl = System.Windows.Forms.TabControl;

using TextBox = System.Windows.Forms.TextBox;

using TextBoxScrollBars = System.Windows.Forms.ScrollBars;

using TreeView = System.Windows.Forms.TreeView;

using TreeViewAction = System.Windows.Forms.TreeViewAction;

using TreeViewHitTestInfo = System.Windows.Forms.TreeViewHitTestInfo;

using TreeViewHitTestLocations = System.Windows.Forms.TreeViewHitTestLocations;

using FormClosingEventArgs = System.Windows.Forms.FormClosingEventArgs;

using GisUtils = LorlaRel.RTL.__Global;

using GisToolTip = System.Windows.Forms.ToolTip;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK.WinForms
{
	public static partial class __Global
	{
		internal static LorlaRel.NDK.WinForms.DRAROVEL_PersistentForm oPersistentForm = default(LorlaRel.NDK.WinForms.DRAROVEL_PersistentForm);
		public const System.Char COMBO_HELPER_TYPE_SELECTABLE = (char)35;
		public const System.Char COMBO_HELPER_TYPE_CUSTOMACTION = (char)64;
		public const System.Char COMBO_HELPER_POS_TOP = (char)84;
		public const System.Char COMBO_HELPER_POS_LRU = (char)76;
		public const System.Char COMBO_HELPER_POS_CUSTOM = (char)67;
		public const System.Char COMBO_HELPER_POS_BOTTOM = (char)66;
		public const int BUTTON_LATENCY = (int)500;
		public const int HGAP = (int)4;
		public const int VGAP = (int)2;
		public const int GGAP = (int)6;
		public const int GIS_COLOR_HUE_SIZE = (int)1530;
		public const int GIS_COLOR_WHEEL_MARGIN = (int)14;
		public const int GIS_COLOR_WHEEL_MARGIN2 = (int)7;
		public const int GIS_COLOR_GRADIENT_MARGIN = (int)8;
		public const int GIS_COLOR_GRADIENT_MARGIN2 = (int)4;
		public const int HGAP1 = (int)16;
		public const int HGAP2 = (int)82;
		public const int HGAP3 = (int)51;
		public const int LABEL_WIDTH = (int)63;
		public const int LABEL2_WIDTH = (int)43;
		public const int GIS_LEGEND_UPDATE_DELAY = (int)1000;
		public const int GIS_LEGEND_EXPAND_RECT_SIZE = (int)9;
		public const int GIS_LEGEND_CHECKBOX_RECT_SIZE = (int)12;
		public const int GIS_LEGEND_LEVEL_INDENT = (int)12;
		public const int WIDTH_WIDE = (int)414;
		public const int WIDTH_NARROW = (int)304;
		public const int WIDTH_2COL = (int)182;
		public const int WIDTH_3COL = (int)107;
		public const int WIDTH_NORMAL = (int)380;
		public const int LEFT_2COL_1 = (int)182;
		public const int LEFT_2COL_2 = (int)216;
		public const int LEFT_3COL_1 = (int)16;
		public const int LEFT_3COL_2 = (int)136;
		public const int LEFT_3COL_3 = (int)256;
		public const int LEFT_3COL_4 = (int)326;
		public const int PANEL_TOP_HEIGHT = (int)18;
		public const int GROUPBOX_TOP = (int)4;
		public const int GROUPBOX_LEFT = (int)8;
		public const int GROUPBOX_TOP_GAP = (int)24;
		public const int GROUPBOX_BOTTOM_GAP = (int)16;
		public const int GROUPBOX_GAP = (int)8;
		/// <summary>
		/// 15 twips per device-independent pixel follows from 1440 twips per inch divided by
		/// DEFAULT_PPI (96): 1440 / 96 = 15.
		/// </summary>
		public const int DIP_TO_TWIPS = (int)15;
		public const int MAX_PREVIEW_SIZE_LINE = (int)240;
		public const int MAX_PREVIEW_SIZE_OUTLINE = (int)180;
		public const int MAX_PREVIEW_SIZE_MAKER = (int)480;
		public const int MAX_PREVIEW_SIZE_FONT = (int)480;
		public const int MAX_PREVIEW_SIZE_PATTERNSYMBOL = (int)360;
		public const int MAX_PREVIEW_SIZE_RENDERER = (int)180;
		public const int GIS_CONTAINER_INDEX = (int)1;
		public const int UNIQUE_LIMIT = (int)256;
		public const int UNIQUE_LIMIT_MAX_RECORDS = (int)(16384);
		/// <summary>
		/// Pixel density used by convert_size for every pixel conversion; no actual screen DPI is
		/// read there.
		/// </summary>
		public const int DEFAULT_PPI = (int)96;
		public const System.String SIZE_M_SC = (string)"m*";
		public const System.String SIZE_MM = (string)"mm";
		public const System.String SIZE_IN = (string)"in";
		public const System.String SIZE_PT = (string)"pt";
		public const System.String SIZE_PX = (string)"px";
		public const int ES_MULTILINE = (int)0x0004;
		public const int WS_CLIPCHILDREN = (int)0x02000000;
		/// <summary>
		/// Allocated by the static constructor, so it is non-null whenever any member of this class
		/// is used.
		/// </summary>
		internal static System.Collections.Generic.Dictionary<System.String, DRAROVEL_Bitmap> oItemCache = default(System.Collections.Generic.Dictionary<System.String, DRAROVEL_Bitmap>);
		public const int INVALID_HANDLE_VALUE = (int)-1;
		/// <summary>
		/// Declared uint because 0x80000000 is above Int32.MaxValue; the other GENERIC_ masks fit
		/// in int.
		/// </summary>
		public const uint GENERIC_READ = (uint)0x80000000;
		public const int GENERIC_WRITE = (int)0x40000000;
		public const int GENERIC_EXECUTE = (int)0x20000000;
		public const int GENERIC_ALL = (int)0x10000000;
		public const int NOPARITY = (int)0;
		public const int ODDPARITY = (int)1;
		public const int EVENPARITY = (int)2;
		public const int MARKPARITY = (int)3;
		public const int SPACEPARITY = (int)4;
		public const int ONESTOPBIT = (int)0;
		public const int ONE5STOPBITS = (int)1;
		public const int TWOSTOPBITS = (int)2;
		public const int IGNORE = (int)0;
		/// <summary>
		/// Also uint because 0xFFFFFFFF cannot be held by a positive int constant.
		/// </summary>
		public const uint INFINITE = (uint)0xFFFFFFFF;
		public const int CREATE_NEW = (int)1;
		public const int CREATE_ALWAYS = (int)2;
		public const int OPEN_EXISTING = (int)3;
		public const int OPEN_ALWAYS = (int)4;
		public const int TRUNCATE_EXISTING = (int)5;
		public const int EV_RXCHAR = (int)0x0001;
		public const int EV_RXFLAG = (int)0x0002;
		public const int EV_TXEMPTY = (int)0x0004;
		public const int EV_CTS = (int)0x0008;
		public const int EV_DSR = (int)0x0010;
		public const int EV_RLSD = (int)0x0020;
		public const int EV_BREAK = (int)0x0040;
		public const int EV_ERR = (int)0x0080;
		public const int EV_RING = (int)0x0100;
		public const int EV_PERR = (int)0x0200;
		public const int EV_RX80FULL = (int)0x0400;
		public const int EV_EVENT1 = (int)0x0800;
		public const int EV_EVENT2 = (int)0x1000;
		public const int CBR_110 = (int)110;
		public const int CBR_300 = (int)300;
		public const int CBR_600 = (int)600;
		public const int CBR_1200 = (int)1200;
		public const int CBR_2400 = (int)2400;
		public const int CBR_4800 = (int)4800;
		public const int CBR_9600 = (int)9600;
		public const int CBR_14400 = (int)14400;
		public const int CBR_19200 = (int)19200;
		public const int CBR_38400 = (int)38400;
		public const int CBR_56000 = (int)56000;
		public const int CBR_57600 = (int)57600;
		public const int CBR_115200 = (int)115200;
		public const int CBR_128000 = (int)128000;
		public const int CBR_256000 = (int)256000;
		public const int PURGE_TXABORT = (int)0x0001;
		public const int PURGE_RXABORT = (int)0x0002;
		public const int PURGE_TXCLEAR = (int)0x0004;
		public const int PURGE_RXCLEAR = (int)0x0008;
		public const int evntOnNmeaMessage = (int)1;
		public const int evntOnNmea = (int)2;
		public const int evntOnPosition = (int)3;
		public const System.String LOCAL_DLG_FILTER = (string)"Symbol file (*.sym)|*.sym";
		public const System.String LOCAL_DLG_DEFEXT = (string)"sym";
		public const int LEFT_GAP = (int)8;
		public const int TOP_GAP = (int)8;
		public const int RIGHT_GAP = (int)8;
		public const int BOTTOM_GAP = (int)16;
		public const int BUTTON_HEIGHT = (int)24;
		public const int BUTTON_WIDTH = (int)80;
		public const int BUTTON_GAP = (int)8;
		public const int LABEL_GAP = (int)2;
		public const uint WM_SETREDRAW = (uint)0x000B;
		public const int GIS_PLNPRMEDT_NAME_COL = (int)0;
		public const int GIS_PLNPRMEDT_REQUIRED_COL = (int)1;
		public const int GIS_PLNPRMEDT_VALUE_COL = (int)2;
		internal static Internal.TemplateDesignerSettings Settings ;
		public const System.String METADATA_PAINTSHARPDXRENDERTARGETTYPESOFTWARE = (string)"DRAROVEL_ViewerWnd.Paint.SharpDX.RenderTargetType.Software";
		public const System.String METADATA_PAINTFULLSHARPDX = (string)"DRAROVEL_ViewerWnd.Paint.SharpDX.Full";
		/// <summary>
		/// Distinct single-bit values (1, 2, 4, 8, 16), so several MK_ flags can be OR-ed together
		/// and tested with a bit mask.
		/// </summary>
		public const System.Int32 MK_LBUTTON = (int)1;
		public const System.Int32 MK_MBUTTON = (int)16;
		public const System.Int32 MK_RBUTTON = (int)2;
		public const System.Int32 MK_SHIFT = (int)4;
		public const System.Int32 MK_CONTROL = (int)8;
		/// <summary>
		/// Equal to Int32.MinValue.
		/// </summary>
		public const System.Int32 NO_MOUSE_POS = (int)-2147483648;

		/// <summary>
		/// Align two controls vertically.
		/// </summary>
		/// <param name="_control">
		/// actual control
		/// </param>
		/// <param name="_referenceControl">
		/// reference control
		/// </param>
		public static void AlignVertically(
				   System.Windows.Forms.Control _control,
				   System.Windows.Forms.Control _referenceControl ) {
			// Puts the vertical midpoints of both controls on the same line: reference Top 10 and
			// Height 20 with control Height 30 gives Top = 10 - (30 - 20) / 2 = 5, so both
			// midpoints sit at 20. Integer division drops the half pixel when the height
			// difference is odd.
			_control.Top = _referenceControl.Top - ( _control.Height - _referenceControl.Height ) / 2 ;
		}
		public static System.Drawing.Point RightBottomCorner(
				   System.Windows.Forms.Control _control
				) {
			// Left + Width and Top + Height, in the parent's coordinates, so the point lies one
			// pixel outside the control's last column and row.
			return new System.Drawing.Point(
				_control.Left + _control.Width,
				_control.Top + _control.Height
			) ;
		}
		public static void PlaceControl(
				   System.Windows.Forms.RightToLeft _rightToLeft ,
				   System.Windows.Forms.Control _previousControl ,
				   System.Windows.Forms.Control _control ,
				   System.Int32 _offset ,
				   System.Int32 _width
		   ) {
			// The sign of _offset picks the side: in left-to-right layouts a negative offset
			// places the control leftwards, and RightToLeft.Yes reverses this so that a
			// non-negative offset goes leftwards.
			System.Boolean toLeft ;
			if ( _rightToLeft == System.Windows.Forms.RightToLeft.Yes )
				toLeft = _offset >= 0 ;
			else
				toLeft = _offset < 0 ;

			System.Int32 gap = System.Math.Abs( _offset ) ;
			System.Int32 padding = 0 ;
			// For labels, padding = ceil(height of "Ay" / 6) is taken off the gap and added twice
			// to the width. A 15-pixel text height gives padding 3, so offset 8 becomes gap 5 and
			// width w becomes w + 6. CreateGraphics needs the control's handle, and the using
			// block disposes the Graphics.
			if ( _control is System.Windows.Forms.Label ) {
				using ( System.Drawing.Graphics canvas = _control.CreateGraphics() ) {
					System.Int32 textHeight = System.Windows.Forms.TextRenderer.MeasureText(
						canvas, "Ay", _control.Font, System.Drawing.Size.Empty,
						System.Windows.Forms.TextFormatFlags.Default
					).Height ;
					padding = (System.Int32)System.Math.Ceiling( textHeight / 6.0 ) ;
					gap -= padding ;
				}
			}

			// Without a previous control the anchor is the parent's client edge: its client width
			// when going left, 0 when going right. In that case _control.Parent must already be
			// set.
			System.Int32 anchor ;
			if ( _previousControl != null ) {
				if ( toLeft )
					anchor = _previousControl.Left ;
				else
					anchor = _previousControl.Left + _previousControl.Width ;
			}
			else if ( toLeft )
				anchor = _control.Parent.ClientRectangle.Width ;
			else
				anchor = 0 ;

			// _width -1 stretches the control across the parent's client width minus the gap on
			// both sides; label padding is not added back in this case.
			if ( _width == -1 )
				_control.Width = _control.Parent.ClientRectangle.Width - 2 * gap ;
			else
				_control.Width = _width + 2 * padding ;

			// Left-to-right example: previous Left 10 and Width 50 with offset 8 gives anchor 60
			// and Left 68. Offset -8 gives anchor 10 and Left = 10 - 8 - Width, so the control
			// ends 8 pixels before the previous one.
			if ( toLeft )
				_control.Left = anchor - gap - _control.Width ;
			else
				_control.Left = anchor + gap ;
		}
		public static System.String ExtractLF(
				   System.String _string
				) {
			// Only the reversed pair LF+CR collapses to a single CR; an ordinary CR+LF pair is
			// left unchanged.
			return _string.Replace( "\n\r", "\r" ) ;
		}

		static __Global() {
			oItemCache = new System.Collections.Generic.Dictionary<System.String, DRAROVEL_Bitmap>() ;
		}
		/// <summary>
		/// A fixed opaque color (250, 189, 175), paired with clValid, which returns plain white.
		/// </summary>
		internal static System.Drawing.Color clInvalid(
			) {
			return System.Drawing.Color.FromArgb( 250, 189, 175 ) ;
		}
		internal static System.Drawing.Color clValid(
			) {
			return System.Drawing.Color.White ;
		}
		internal static void local_SetEnabledOnControl(
					System.Windows.Forms.GroupBox _control,
					System.Boolean _enable
			) {
			// Order matters here: when enabling, the group box is switched on before its children,
			// and when disabling, the children go off before the box. Only direct children are
			// visited, not nested ones.
			if ( _enable )
				_control.Enabled = _enable ;

			for ( System.Int32 i = 0; i < _control.Controls.Count; i++ )
				_control.Controls[i].Enabled = _enable ;

			if ( !_enable )
				_control.Enabled = _enable ;
		}
		internal static DRAROVEL_Color convert_color(
					System.String _color
			) {
			System.String param = null ;
			System.String paramText = null ;
			System.String paramOther = null ;
			// SplitParamAsText fills param with the keyword and paramText with its argument.
			LorlaRel.NDK.__Global.SplitParamAsText( _color, ref param, ref paramText, ref paramOther ) ;

			// Only the ARGB keyword is parsed. Its text gets a "$" prefix before StrToInt64 and is
			// truncated to UInt32; any other keyword yields Gray.
			if ( param == "ARGB" )
				return DRAROVEL_Color.FromARGB( (System.UInt32)GisUtils.StrToInt64( "$" + paramText ) ) ;
			return DRAROVEL_Color.Gray ;
		}
		internal static DRAROVEL_Color normalize_color(
					DRAROVEL_Color _color,
					System.String _colorAsText
			) {
			System.String param = null ;
			System.String paramText = null ;
			System.String paramOther = null ;
			LorlaRel.NDK.__Global.SplitParamAsText( _colorAsText, ref param, ref paramText, ref paramOther ) ;

			// Colors bound to FIELD or RENDERER are shown as DimGray; any other keyword returns
			// the given color unchanged.
			if ( param == "FIELD" )
				return DRAROVEL_Color.DimGray ;
			if ( param == "RENDERER" )
				return DRAROVEL_Color.DimGray ;
			return _color ;
		}
		internal static System.Double normalize_angle(
					System.Double _angle,
					System.String _angleAsText
			) {
			System.String param = null ;
			System.String paramText = null ;
			System.String paramMin = null ;
			System.String paramMax = null ;
			LorlaRel.NDK.__Global.SplitNumberAsText( _angleAsText, ref param, ref paramText, ref paramMin, ref paramMax ) ;

			// A FIELD-bound angle becomes a fixed 45 degrees, returned in radians. Unlike
			// normalize_color and normalize_size, RENDERER is not special-cased here.
			if ( param == "FIELD" )
				return GisUtils.DegToRad( 45.0 ) ;
			return _angle ;
		}
		internal static System.Int32 normalize_size(
					LorlaRel.NDK.IGIS_Viewer _vwr,
					System.Int32 _size,
					System.String _sizeAsText,
					System.Int32 _max_points
			) {
			System.String param = null ;
			System.String paramText = null ;
			System.String paramMin = null ;
			System.String paramMax = null ;
			// Empty text sets param to "", so the call falls through to the numeric branches
			// below.
			if ( !GisUtils.IsStringEmpty( _sizeAsText ) )
				LorlaRel.NDK.__Global.SplitNumberAsText( _sizeAsText, ref param, ref paramText, ref paramMin, ref paramMax ) ;
			else
				param = "" ;

			System.Int32 result ;
			// FIELD, RENDERER and any magnitude above 1e9 all map to 180 twips. Any other value is
			// _size in twips, converted by the viewer.
			if ( param == "FIELD" )
				result = _vwr.TwipsToPixels( 180 ) ;
			else if ( param == "RENDERER" )
				result = _vwr.TwipsToPixels( 180 ) ;
			else if ( GisUtils.Abs( _size ) > 1000000000 )
				result = _vwr.TwipsToPixels( 180 ) ;
			else
				result = _vwr.TwipsToPixels( _size ) ;

			// The cap is applied after conversion, so _max_points is also in twips. A size of 300
			// with a maximum of 240 yields TwipsToPixels(240).
			if ( result > _vwr.TwipsToPixels( _max_points ) )
				result = _vwr.TwipsToPixels( _max_points ) ;

			// The pixel size is returned negated, so callers receive its negative.
			return -result ;
		}
		/// <summary>
		/// Prepare parameters for CLegendThmEdt control;
		/// </summary>
		/// <param name="_visible">
		/// Boolean; visible
		/// </param>
		/// <param name="_minscale">
		/// Double; minimum scale
		/// </param>
		/// <param name="_maxscale">
		/// Double; maximum scale
		/// </param>
		/// <param name="_query">
		/// String; SQL filter
		/// </param>
		/// <param name="_renderer">
		/// String; advanced renderer SQL filter
		/// </param>
		/// <param name="_legend">
		/// String; special legend
		/// </param>
		internal static System.String lstParamsPrepare(
				   System.Boolean _visible ,
				   System.String _minscale ,
				   System.String _maxscale ,
				   System.String _query ,
				   System.String _renderer ,
				   System.String _legend
				) {
			// The text starts with the visible or hidden resource string. Scale, query and
			// renderer parts follow in that order, each with a leading space and its value in
			// brackets. Visible with minscale "1:1000" and an empty maxscale gives "<visible>
			// <scale>[ 1:1000.. ]".
			System.String result ;
			if ( _visible )
				result = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_SEC_VISIBLE ) ;
			else
				result = LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_SEC_HIDDEN ) ;

			// The scale part is added when either bound is present; a missing bound leaves its
			// side of ".." empty.
			if ( !GisUtils.IsStringEmpty( _minscale ) || !GisUtils.IsStringEmpty( _maxscale ) )
				result += GisUtils.Format( " %s[ %s..%s ]", new System.Object[] {
					LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_SEC_SCALE ),
					_minscale, _maxscale } ) ;

			if ( !GisUtils.IsStringEmpty( _query ) )
				result += GisUtils.Format( " %s[ %s ]", new System.Object[] {
					LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_SEC_QUERY ),
					_query } ) ;

			if ( !GisUtils.IsStringEmpty( _renderer ) )
				result += GisUtils.Format( " %s[ %s ]", new System.Object[] {
					LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_LEGEND_SEC_RENDERER ),
					_renderer } ) ;

			// A non-empty _legend uses plain assignment, not +=, so the result becomes " " +
			// legend and every earlier part is dropped.
			if ( !GisUtils.IsStringEmpty( _legend ) )
				result = GisUtils.Format( " %s", new System.Object[] { _legend } ) ;

			return result ;
		}
		internal static System.String prepareScale(
				   System.Double oval
				) {
			// 0 and values above 1e300 both give an empty string.
			if ( oval == 0.0 )
				return "" ;
			if ( oval > 1e300 )
				return "" ;
			// Scales below 1 are written as 1:N with N = 1 / oval and no decimals, so 0.001 gives
			// "1:1000". Scales of 1 and above are written as N:1, so 4 gives "4:1".
			if ( oval < 1.0 )
				return GisUtils.Format( "1:%.0f", new System.Object[] { 1.0 / oval } ) ;
			if ( oval >= 1.0 )
				return GisUtils.Format( "%.0f:1", new System.Object[] { oval / 1.0 } ) ;
			// Reached only for NaN, because every comparison above is false for it.
			return null ;
		}
		internal static System.Double prepareScale(
				   System.String oval ,
				   System.Double def
				) {
			if ( GisUtils.IsStringEmpty( oval ) )
				return def ;

			// Only the text after the first colon is read when a colon exists; any further parts
			// are ignored. A bare number is read as is.
			System.String[] parts = oval.Split( new System.Char[] { ':' } ) ;
			System.Int32 count = parts != null ? parts.Length : 0 ;

			System.Double result ;
			if ( count > 1 )
				result = GisUtils.DotStrToFloat( parts[1] ) ;
			else
				result = GisUtils.DotStrToFloat( parts[0] ) ;

			// The parsed number is inverted: "1:1000" gives 0.001 and "500" gives 0.002. A zero
			// result falls back to def, as does empty input.
			if ( result != 0.0 )
				return 1.0 / result ;
			return def ;
		}
		internal static System.Boolean local_HexStrToInt(
					System.String _str,
					out System.Int32 _val
			) {
			_val = 0 ;
			System.Int32 result = 0 ;
			// Digits are read from the last character back to the first, so the rightmost digit
			// has weight 1.
			System.Int32 last = GisUtils.StringLast( _str ) ;

			for ( System.Int32 i = last; i >= 0; i-- ) {
				System.Byte ch = (System.Byte)_str[i] ;
				System.Int32 digit ;
				// Accepts 0-9, A-F and a-f. The values come from ASCII codes: '0' is 48, 'A' - 55
				// = 10 and 'a' - 87 = 10.
				if ( ch >= 48 && ch <= 57 )
					digit = ch - 48 ;
				else if ( ch >= 65 && ch <= 70 )
					digit = ch - 55 ;
				else if ( ch >= 97 && ch <= 102 )
					digit = ch - 87 ;
				else {
					// Any other character stops parsing, returns false and leaves _val at 0.
					_val = 0 ;
					return false ;
				}

				// The weight 16^(last - i) is rebuilt with a loop for each digit. For "1F", 'F'
				// adds 15 * 1 and '1' adds 1 * 16, giving 31.
				System.Int32 weight = 1 ;
				for ( System.Int32 j = i; j < last; j++ )
					weight *= 16 ;

				result += digit * weight ;
			}

			_val = result ;
			return true ;
		}
		internal static System.Boolean local_HexStrToARGB(
					System.String _str,
					out System.Byte _a,
					out System.Byte _r,
					out System.Byte _g,
					out System.Byte _b
			) {
			// All outputs are zeroed first and assigned only after every pair parses, so any
			// failure returns all four as 0.
			_a = (byte)0;
			_r = (byte)0;
			_g = (byte)0;
			_b = (byte)0;

			System.Int32 length = _str != null ? _str.Length : 0 ;
			// Exactly eight hex characters are required, read as AA RR GG BB pairs from offsets 0,
			// 2, 4 and 6. "80FF0000" gives alpha 128, red 255, green 0 and blue 0.
			if ( length != 8 )
				return false ;

			System.Int32 alpha, red, green, blue ;
			if ( !local_HexStrToInt( GisUtils.Copy( _str, 0, 2 ), out alpha ) )
				return false ;
			if ( !local_HexStrToInt( GisUtils.Copy( _str, 2, 2 ), out red ) )
				return false ;
			if ( !local_HexStrToInt( GisUtils.Copy( _str, 4, 2 ), out green ) )
				return false ;
			if ( !local_HexStrToInt( GisUtils.Copy( _str, 6, 2 ), out blue ) )
				return false ;

			_a = (System.Byte)alpha ;
			_r = (System.Byte)red ;
			_g = (System.Byte)green ;
			_b = (System.Byte)blue ;
			return true ;
		}
		internal static void draw_color(
					System.Drawing.Graphics _canvas,
					DRAROVEL_Color _color,
					System.Drawing.Rectangle _rect,
					System.Int32 _cellsize,
					System.Boolean _enabled
			) {
			DRAROVEL_Color color ;
			System.Byte light ;
			System.Byte dark ;
			// Enabled swatches blend the color over light 255 and dark 192 gray cells. Disabled
			// swatches use FromARGB(0) over 192 and 136, so only the gray checkerboard shows.
			if ( _enabled ) {
				color = _color ;
				light = 255 ;
				dark = 192 ;
			}
			else {
				color = DRAROVEL_Color.FromARGB( 0 ) ;
				light = 192 ;
				dark = 136 ;
			}

			// The column and row counts are rounded up by one and the loops run to <= cols and
			// rows, so the cells always cover the rectangle. Cells past its edge get zero width or
			// height.
			System.Int32 cols = (System.Int32)( GisUtils.RoundS( (System.Double)_rect.Width / (System.Double)_cellsize ) + 1 ) ;
			System.Int32 rows = (System.Int32)( GisUtils.RoundS( (System.Double)_rect.Height / (System.Double)_cellsize ) + 1 ) ;

			// Each channel is blended as (1 - a) * background + a * channel. Red with alpha 128
			// over the light cell gives R = 0.498 * 255 + 0.502 * 255 = 255 and G = 0.498 * 255 =
			// 127.
			System.Double alpha = color.A / 255.0 ;
			System.Double rest = 1.0 - alpha ;

			System.Drawing.Color lightColor = System.Drawing.Color.FromArgb(
				(System.Int32)GisUtils.RoundS( rest * light + alpha * color.R ),
				(System.Int32)GisUtils.RoundS( rest * light + alpha * color.G ),
				(System.Int32)GisUtils.RoundS( rest * light + alpha * color.B )
			) ;
			System.Drawing.Color darkColor = System.Drawing.Color.FromArgb(
				(System.Int32)GisUtils.RoundS( rest * dark + alpha * color.R ),
				(System.Int32)GisUtils.RoundS( rest * dark + alpha * color.G ),
				(System.Int32)GisUtils.RoundS( rest * dark + alpha * color.B )
			) ;

			for ( System.Int32 row = 0; row <= rows; row++ ) {
				// Each row starts from its own parity and every column flips it, which makes the
				// checkerboard.
				System.Boolean isLight = row % 2 == 0 ;
				for ( System.Int32 col = 0; col <= cols; col++ ) {
					System.Drawing.Color cellColor = isLight ? lightColor : darkColor ;

					// Cells start one pixel inside the rectangle and are clamped to its right and
					// bottom edges.
					System.Int32 cellLeft = _rect.Left + col * _cellsize + 1 ;
					System.Int32 cellTop = _rect.Top + row * _cellsize + 1 ;
					System.Int32 x = System.Math.Min( _rect.Right, cellLeft ) ;
					System.Int32 y = System.Math.Min( _rect.Bottom, cellTop ) ;
					System.Int32 w = System.Math.Min( System.Math.Max( 0, _rect.Right - cellLeft ), _cellsize ) ;
					System.Int32 h = System.Math.Min( System.Math.Max( 0, _rect.Bottom - cellTop ), _cellsize ) ;

					// A new pen and brush are created and disposed for each cell; the outline is
					// drawn over the fill in the same color.
					using ( System.Drawing.Pen pen = new System.Drawing.Pen( cellColor ) )
					using ( System.Drawing.Brush brush = new System.Drawing.SolidBrush( cellColor ) ) {
						_canvas.FillRectangle( brush, x, y, w, h ) ;
						_canvas.DrawRectangle( pen, x, y, w, h ) ;
					}

					isLight = !isLight ;
				}
			}
		}
		internal static System.Drawing.Bitmap CreateWinFormsBitmap(
					global::SharpDX.Direct2D1.Factory _factory,
					global::SharpDX.Direct2D1.Bitmap _bmp,
					global::SharpDX.Direct2D1.RenderTargetProperties _properties
			) {
			// The Direct2D bitmap is drawn into a WIC bitmap through a WicRenderTarget built from
			// the caller's factory and properties. Its premultiplied BGRA pixels are then copied
			// into a GDI+ Format32bppPArgb bitmap, whose in-memory byte order is the same.
			global::SharpDX.WIC.ImagingFactory wicFactory = new global::SharpDX.WIC.ImagingFactory() ;
			global::SharpDX.WIC.Bitmap wicBitmap = null ;
			// The Direct2D size is floating point, so it is rounded to whole pixels.
			System.Int32 width = (System.Int32)GisUtils.RoundS( _bmp.Size.Width ) ;
			System.Int32 height = (System.Int32)GisUtils.RoundS( _bmp.Size.Height ) ;
			System.Byte[] pixels = null ;

			try {
				wicBitmap = new global::SharpDX.WIC.Bitmap(
					wicFactory, width, height,
					global::SharpDX.WIC.PixelFormat.Format32bppPBGRA,
					global::SharpDX.WIC.BitmapCreateCacheOption.CacheOnLoad
				) ;
				global::SharpDX.Direct2D1.WicRenderTarget target =
					new global::SharpDX.Direct2D1.WicRenderTarget( _factory, wicBitmap, _properties ) ;
				// EndDraw is called in the finally block so drawing is flushed and the target is
				// disposed before the pixels are read back.
				target.BeginDraw() ;
				try {
					target.DrawBitmap( _bmp, 1f, global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor ) ;
				}
				finally {
					target.EndDraw() ;
					target.Dispose() ;
				}

				// The buffer is tightly packed at width * 4 bytes per row, matching the stride
				// passed to CopyPixels.
				pixels = new System.Byte[width * height * 4] ;
				wicBitmap.CopyPixels( pixels, width * 4 ) ;
			}
			finally {
				// The WIC bitmap and factory are released once the pixels are in managed memory,
				// whether or not copying succeeded.
				if ( wicBitmap != null )
					wicBitmap.Dispose() ;
				wicFactory.Dispose() ;
			}

			System.Drawing.Bitmap result = new System.Drawing.Bitmap(
				width, height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb
			) ;
			System.Drawing.Imaging.BitmapData data = result.LockBits(
				new System.Drawing.Rectangle( 0, 0, result.Width, result.Height ),
				System.Drawing.Imaging.ImageLockMode.WriteOnly,
				System.Drawing.Imaging.PixelFormat.Format32bppPArgb
			) ;
			try {
				// A single block copy is used only when the GDI+ stride equals the packed row
				// width. Otherwise rows are copied one by one, each starting at Scan0 + row *
				// Stride.
				if ( width * 4 == data.Stride ) {
					System.Runtime.InteropServices.Marshal.Copy( pixels, 0, data.Scan0, result.Height * data.Stride ) ;
				}
				else {
					for ( System.Int32 row = 0; row < result.Height; row++ )
						System.Runtime.InteropServices.Marshal.Copy(
							pixels, row * width * 4, data.Scan0 + row * data.Stride, data.Stride
						) ;
				}
			}
			finally {
				// UnlockBits runs in finally so the bitmap is not left locked if a copy throws.
				result.UnlockBits( data ) ;
			}

			return result ;
		}
		/// <summary>
		/// Convert from _src to _dst.
		/// </summary>
		/// <param name="_val">
		/// size/width
		/// </param>
		/// <param name="_src">
		/// source units
		/// </param>
		/// <param name="_dst">
		/// destintion units
		/// </param>
		internal static System.Double convert_size(
					System.Double _val,
					DRAROVEL_SpinEditUnits _src,
					DRAROVEL_SpinEditUnits _dst
			) {
			// Every conversion goes through twips, at 1440 per inch. Pixels use 96 per inch,
			// millimeters 25.4 per inch (written as / 2.54 / 10), MScales are 1000 times
			// millimeters and points are 72 per inch. Any other unit passes through as twips.
			// Converting 10 px: 10 * 1440 / 96 = 150 twips, which is 150 / 1440 * 72 = 7.5 pt or
			// 150 / 1440 * 25.4 ≈ 2.646 mm.
			System.Int32 ppi = DEFAULT_PPI ;

			System.Double twips ;
			switch ( _src ) {
				case DRAROVEL_SpinEditUnits.PX :
					twips = _val * 1440.0 / ppi ;
					break ;
				case DRAROVEL_SpinEditUnits.MM :
					twips = _val * 1440.0 / 2.54 / 10.0 ;
					break ;
				case DRAROVEL_SpinEditUnits.MScales :
					twips = _val * 1440.0 / 2.54 / 10.0 * 1000.0 ;
					break ;
				case DRAROVEL_SpinEditUnits.PT :
					twips = _val * 1440.0 / 72.0 ;
					break ;
				default :
					twips = _val ;
					break ;
			}

			// The destination switch applies the inverse of each source factor, so converting a
			// unit to itself returns the value unchanged apart from rounding.
			switch ( _dst ) {
				case DRAROVEL_SpinEditUnits.PX :
					return twips / 1440.0 * ppi ;
				case DRAROVEL_SpinEditUnits.MM :
					return twips / 1440.0 * 2.54 * 10.0 ;
				case DRAROVEL_SpinEditUnits.MScales :
					return twips / 1440.0 * 2.54 * 10.0 / 1000.0 ;
				case DRAROVEL_SpinEditUnits.PT :
					return twips / 1440.0 * 72.0 ;
				default :
					return twips ;
			}
		}
	}
}
#pragma warning restore
